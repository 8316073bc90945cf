/*
 * Defines an escalation rule for one entity code within a project. It holds a status, a duration
 * with its units, an optional saved filter, and the e-mail to send: a template or a subject,
 * sender name and list of addresses. Field and value pairs tied to a rule are stored in
 * EscalationRuleAction rows through RuleId. Creator, updater and template names sit beside their
 * ids for display.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Attributes;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;
using ServiceStack.DataAnnotations;

namespace ZALNETIA.Common.Domain
{
	[OpenApiTag("Escalation Rules")]
	[DataContract]
	public class EscalationRule : IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity, IEntityCodeSpecificEntity, IHasStatusCode, IHasDateCreated, IHasDateUpdated, IHasUpdateUser, IHasCreator, IHasTitle
	{
		#region Fields
		[AutoIncrement, PrimaryKey]
		[AutoQueryable]
		[IntegerIdentifier]
		public int Id { get; set; }

		[LinkStructure(structureStyle: LinkStyles.ObjectLink)]
		public int ProjectId { get; set; }

		[SortableIndex(9000)]
		public string EntityCode { get; set; }

		[SortableIndex(1000)]
		public string Title { get; set; }

		public bool IsActive { get; set; }

		/// <summary>
		/// Stored as a plain number; this type enforces no ordering or uniqueness among rules.
		/// </summary>
		public int ApplyOrder { get; set; }

		public string StatusCode { get; set; }

		/// <summary>
		/// Read together with DurationUnits; neither value is checked here.
		/// </summary>
		public int Duration { get; set; }

		public string DurationUnits { get; set; }

		public int? FilterId { get; set; }

		/// <summary>
		/// Optional template link; filtering on it is explicit, and query results show
		/// TemplateName.
		/// </summary>
		[QueryResults(filterType: QueryFilterType.Explicit, associatedSourceColumns: "TemplateName")]
		public int? TemplateId { get; set; }

		public string EmailSubject { get; set; }

		public string FromName { get; set; }

		public string NotifyEmails { get; set; }

		public string Description { get; set; }
		#endregion

		#region External Fields


		[DateTimeField(rules: DateRules.YearMonthDateMidnight)]
		public DateTime DateCreated { get; set; }

		/// <summary>
		/// ReadOnly applies to component-model consumers only; the setter stays public.
		/// </summary>
		[ReadOnly(true)]
		public DateTime DateUpdated { get; set; }

		[QueryResults(filterType: QueryFilterType.Automatic, associatedSourceColumns: "UserName")]
		public int UpdateUserId { get; set; }

		// External
		public string UserName { get; set; }

		[QueryResults(filterType: QueryFilterType.Automatic, associatedSourceColumns: "UserName")]
		public int CreateUserId { get; set; }

		// External
		public string OwnerName { get; set; }

		public string TemplateName { get; set; }
		#endregion External Fields
	}
}
