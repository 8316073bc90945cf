/*
 * Stores a reusable e-mail subject and body for one entity code, owned by a department and
 * optionally shared through IsPublic.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ServiceStack.DataAnnotations;
using System;
using System.Runtime.Serialization;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// EmailTemplate is the model object representing a saved e-mail template
	/// </summary>
	///
	[OpenApiTag("Email Templates")]
	[DataContract]
	public class EmailTemplate : IEntity, IIdentifiableEntity<int>, IDeptSpecificDomainEntity, IHasDateCreated, IHasDateUpdated, IHasUpdateUser, IEntityCodeSpecificEntity
	{
		#region Fields
		[AutoIncrement, PrimaryKey]
		[AutoQueryable]
		[IntegerIdentifier]
		public int Id { get; set; }

		public string TemplateName { get; set; }

		public bool IsPublic { get; set; }

		public string EntityCode { get; set; }

		public string EmailSubject { get; set; }

		public string EmailBody { get; set; }

		/// <summary>
		/// Department ownership is filtered with the MultiTenantOrMaster action and shown as
		/// DeptName. The foreign key to Dept takes no action on delete.
		/// </summary>
		[ForeignKey(typeof(Dept), OnDelete="NO ACTION")] // required for automapping to services
		[QueryResults(filterType: QueryFilterType.Automatic, associatedSourceColumns:"DeptName", filterAction: QueryAction.MultiTenantOrMaster)]
		public int DeptId { get; set; }

		[DateTimeField(rules: DateRules.YearMonthDateMidnight)]	
		public DateTime DateCreated { get; set; }

		public DateTime DateUpdated { get; set; }

		/// <summary>
		/// The large sort index places the updating user after the other sortable columns. Query
		/// results show it as UserName.
		/// </summary>
		[SortableIndex(999900)]
		[QueryResults(filterType: QueryFilterType.Automatic, associatedSourceColumns: "UserName")]
		public int UpdateUserId { get; set; }

		// External
		public string UserName { get; set; }
		#endregion
	}
}
