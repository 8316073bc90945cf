/*
 * Records when preferences were last updated for a user, project or department. Any of the three
 * ids may be null, and only UserId is indexed.
 */
using System;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Contracts;
using ServiceStack.DataAnnotations;

namespace ZALNETIA.Common.Domain
{
	[OpenApiTag("Preferences")]
	[DataContract]
	public class LastPreferenceUpdate : IEntity
	{
		[Index]
		public int? UserId { get; set; }
		public int? ProjId { get; set; }
		public int? DeptId { get; set; }
		[DateTimeField(rules: DateRules.YearMonthDateMidnight)]	
		public DateTime DateUpdate { get; set; }
	}
}
