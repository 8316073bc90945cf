using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;
using ServiceStack.DataAnnotations;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// Definition of custom field number Number of an entity code within a group (the project,
	/// GroupId). Values and SortValues carry the choice list to write into the lookup named
	/// LookupName; ShowOnRunScreen and IsRequiredOnRunScreen are null when not to be changed.
	/// </summary>
	[OpenApiTag("Custom Fields")]
	public class CustomField : IEntity, IIdentifiableEntity<int>, IEntityCodeSpecificEntity, IHasUpdateUser, IHasDateCreated, IHasDateUpdated
	{
		[AutoIncrement, PrimaryKey]
		[AutoQueryable]
		[IntegerIdentifier]
		public int Id { get; set; }

		public string EntityCode { get; set; }

		/// <summary>
		/// Number of the CustomN slot that holds the value, from 1.
		/// </summary>
		public int Number { get; set; }

		public string Name { get; set; }

		/// <summary>
		/// Name of a custom field type.
		/// </summary>
		public string FieldType { get; set; }

		public int FieldSize { get; set; }

		public string FieldRule { get; set; }

		/// <summary>
		/// Project the definition belongs to.
		/// </summary>
		public int GroupId { get; set; }

		public bool IsRequired { get; set; }

		public string LookupName { get; set; }

		public bool IsInternalUseOnly { get; set; }

		[NonAuditable]
		public int UpdateUserId { get; set; }

		[NonAuditable]
		public DateTime DateCreated { get; set; }

		[NonAuditable]
		public DateTime DateUpdated { get; set; }

		// Not stored with the field
		public bool? ShowOnRunScreen { get; set; }

		public bool? IsRequiredOnRunScreen { get; set; }

		public string CustomSql { get; set; }

		/// <summary>
		/// Choice list values as entered, one string.
		/// </summary>
		public string Values { get; set; }

		public bool? SortValues { get; set; }

		// External
		[NonAuditable]
		public string UserName { get; set; }
	}
}
