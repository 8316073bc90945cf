namespace ZALNETIA.Core.Business.Storage.FileExchange
{
	/// <summary>
	/// Settings of a file exchange storage, read from the JSON of its Storages row, e.g.
	/// {"FEDir":"/var/lib/files"}: the folder that holds the zipped attachments.
	/// </summary>
	public class FileExchangeSettings
	{
		public string FEDir { get; set; }
	}
}
