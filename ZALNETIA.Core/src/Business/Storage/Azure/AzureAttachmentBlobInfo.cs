using ZALNETIA.Core.Contracts.Business.Storage;

namespace ZALNETIA.Core.Business.Storage.Azure
{
	/// <summary>
	/// Locates an attachment in blob storage: one container per department (named by the
	/// department id, as CalculateStats expects) and the blob "project/entityCode/entityId/fileName".
	/// The blob name also serves as the zipped name of the attachment.
	/// </summary>
	class AzureAttachmentBlobInfo : IFileStorageInfo, IAzureBlobInfo
	{
		public AzureAttachmentBlobInfo(int deptId, int projId, string entityCode, int entityId, string fileName)
		{
			FileName = fileName;
			Container = deptId.ToString();
			BlobName = string.Format("{0}/{1}/{2}/{3}", projId, entityCode, entityId, fileName);
		}

		public string FileName { get; private set; }

		public string FileNameZipped
		{
			get { return BlobName; }
		}

		public string Container { get; private set; }

		public string BlobName { get; private set; }
	}
}
