using System;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// GalleryItem is the model object representing the GalleryItems table: a dashboard chart or
	/// grid item with the SQL that fills it. ExtendAttributes holds the name='value' pairs of the
	/// stored attribute text.
	/// </summary>
	[OpenApiTag("Dashboards")]
	public class GalleryItem : IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity, IAppCodeSpecificEntity, IDeptSpecificDomainEntity, IHasIsActive, IHasCreator, IHasDateCreated, IHasDateUpdated, IHasUpdateUser
	{
		public int Id { get; set; }

		public string AppCode { get; set; }

		public int DeptId { get; set; }

		public string GalleryItemName { get; set; }

		public string EntityCode { get; set; }

		public string GalleryItemCaption { get; set; }

		public string SubCaption { get; set; }

		public string ExcludedSQL { get; set; }

		public string GalleryItemType { get; set; }

		public string GalleryItemSQL { get; set; }

		public string DrillDownSQL { get; set; }

		public string ConnectionString { get; set; }

		public Dictionary<string, string> ExtendAttributes { get; set; }

		public DateTime DateCreated { get; set; }

		public int CreateUserId { get; set; }

		public DateTime DateUpdated { get; set; }

		public int UpdateUserId { get; set; }

		public bool IsActive { get; set; }

		public bool IsPublic { get; set; }

		public int ProjectId { get; set; }

		public string Behavior { get; set; }

		public string LinkTemplate { get; set; }

		public string Colors { get; set; }

		public string DropDownSQL { get; set; }

		public string SecurityEntity { get; set; }

		public string Category { get; set; }

		public string UserName { get; set; }
	}
}
