namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// Number of records in one folder; FolderId is null (or 0) for the records in no folder.
	/// </summary>
	public class FolderEntitiesCount
	{
		public int? FolderId { get; set; }

		public int Count { get; set; }
	}
}
