using System;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;
using ServiceStack.DataAnnotations;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// One user-defined list type of the list manager (ListManager table): its ListTypeCode and
	/// names, visibility, how its data is separated (e.g. "ProjectSpecific", "CompanyWide") and
	/// its behaviours as "Key=Y;..." text. ListBehaviorsCombobox carries the behaviours chosen on
	/// the form.
	/// </summary>
	[OpenApiTag("Lists")]
	public class ListManagerEntity : IEntity, IIdentifiableEntity<int>, IAppCodeSpecificEntity, IHasTitle, IHasDateCreated, IHasDateUpdated, IHasUpdateUser
	{
		[NonAuditable]
		[AutoIncrement, PrimaryKey]
		[AutoQueryable]
		[IntegerIdentifier]
		public int Id { get; set; }

		[NonAuditable]
		public string AppCode { get; set; }

		public string ListTypeCode { get; set; }

		public string ListName { get; set; }

		public string Description { get; set; }

		[NonAuditable]
		public int? GroupId { get; set; }

		[NonAuditable]
		public string GroupType { get; set; }

		public string ListVisibility { get; set; }

		public string ListDataSeparatedBy { get; set; }

		public string ListCaption { get; set; }

		public string ListEditCaption { get; set; }

		public string ListBehaviors { get; set; }

		[NonAuditable]
		public DateTime DateCreated { get; set; }

		[NonAuditable]
		public DateTime DateUpdated { get; set; }

		[NonAuditable]
		public int UpdateUserId { get; set; }

		// External
		[NonAuditable]
		public string UserName { get; set; }

		[Ignore]
		[NonAuditable]
		public string Title { get; set; }

		[Ignore]
		[NonAuditable]
		public List<Combobox> ListBehaviorsCombobox { get; set; }
	}
}
