/*
 * Exposes a container name and a blob name, both read-only.
 */
namespace ZALNETIA.Core.Business.Storage.Azure
{
	interface IAzureBlobInfo
	{
		string Container { get; }
		string BlobName { get; }
	}
}
