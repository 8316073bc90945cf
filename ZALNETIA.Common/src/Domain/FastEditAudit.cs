/*
 * Logs one fast-edit transfer of a record: the feature used, the source and destination ids,
 * projects and folders, and the user and date. Project names are shown beside both project ids. Of
 * the two folder names, only SourceFolder carries a computed left join on the folder table.
 */
using System;
using System.Runtime.Serialization;
using ZALNETIA.Common.Attributes;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ServiceStack.DataAnnotations;

namespace ZALNETIA.Common.Domain
{
	[OpenApiTag("Fast Edit")]
	[DataContract]
	public class FastEditAudit : IEntity, IIdentifiableEntity, IIdentifiableEntity<int>, IEntityCodeSpecificEntity, IHasDateCreated, IHasUpdateUser
	{
		[AutoIncrement, PrimaryKey]
		[AutoQueryable]
		[IntegerIdentifier]
		public int Id { get; set; }

		public string FastEditFeature { get; set; }

		/// <summary>
		/// EntityCode also carries PrimaryKey, so the key attributes cover both Id and EntityCode.
		/// Filtering uses the entity-code status action, and query results show EntityName.
		/// </summary>
		[PrimaryKey]
		[QueryResults(associatedSourceColumns: "EntityName", filterType: QueryFilterType.Automatic, filterAction: QueryAction.EntityCodeStatusCode)]
		public string EntityCode { get; set; }

		public string Title { get; set; }

		public int SourceId { get; set; }

		public int DestinationId { get; set; }

		/// <summary>
		/// Each project id filters automatically and is shown as ProjectName.
		/// </summary>
		[QueryResults(filterType: QueryFilterType.Automatic, associatedSourceColumns:"ProjectName")]
		public int SourceProjId { get; set; }

		[QueryResults(filterType: QueryFilterType.Automatic, associatedSourceColumns:"ProjectName")]
		public int DestinationProjId { get; set; }

		/// <summary>
		/// Filtering by user applies the ReplaceWithFromSource action, and query results show
		/// UserName.
		/// </summary>
		[QueryResults(filterType: QueryFilterType.Automatic, associatedSourceColumns: "UserName", filterAction: QueryAction.ReplaceWithFromSource)]
		public int UpdateUserId  { get; set; }

		[DateTimeField(rules: DateRules.YearMonthDateMidnight)]
		public DateTime DateCreated { get; set; }

		/// <summary>
		/// A plain id; the SourceFolder name comes through the join on SourceFolderId.
		/// </summary>
		public int SourceFolderId   { get; set; }

		public int DestinationFolderId { get; set; }

		//External
		public string UserName { get; set; }

		//External
		public string SourceProject { get; set; }

		//External
		public string DestinationProject { get; set; }
	
		//External
		public string DestinationFolder { get; set; }

		//External
		/// <summary>
		/// The left join on the folder table yields SourceFolder.Name as a computed column.
		/// </summary>
		[QueryResults(explicitJoin:"Left Join Folder SourceFolder", explicitJoinOn:"Id=HistoryTransferBatchTicket.SourceFolderID", subQuery:"SourceFolder.Name", isComputed: true)]
		public string SourceFolder { get; set; }
	}
}
