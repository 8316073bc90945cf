/*
 * Stores one field name and value pair belonging to an escalation rule, referenced by RuleId.
 * ProjectId, EntityCode and RuleTitle are grouped as external fields and describe the owning rule.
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
	[OpenApiTag("Escalation Actions")]
	[DataContract]
	public class EscalationRuleAction : IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity, IEntityCodeSpecificEntity, IHasDateUpdated, IHasUpdateUser
	{
		#region Fields
		[AutoIncrement, PrimaryKey]
		[AutoQueryable]
		[IntegerIdentifier]
		public int Id { get; set; }

		/// <summary>
		/// The rule is filtered explicitly and shown by its title through RuleTitle.
		/// </summary>
		[QueryResults(filterType: QueryFilterType.Explicit, associatedSourceColumns: "RuleTitle")]
		public int RuleId { get; set; }

		public string FieldName { get; set; }

		/// <summary>
		/// Kept as a string whatever the type of the field named in FieldName.
		/// </summary>
		public string Value { get; set; }

		[ReadOnly(true)]
		public DateTime DateUpdated { get; set; }

		[QueryResults(filterType: QueryFilterType.Automatic, associatedSourceColumns: "UserName")]
		public int UpdateUserId { get; set; }
		
		// External
		public string UserName { get; set; }
		#endregion Fields


		#region External fields

		[LinkStructure(structureStyle: LinkStyles.ObjectLink)]
		public int ProjectId { get; set; }

		[SortableIndex(9000)]
		public string EntityCode { get; set; }

		public string RuleTitle { get; set; }
		#endregion External fields
	}
}
