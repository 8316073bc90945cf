/*
 * Stores response time totals for one task within a project and app code: how many times it ran,
 * the total seconds and the average seconds, along with the user and creation date.
 */
using ZALNETIA.Common.Attributes;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ServiceStack.ServiceModel;
using System;
using System.Runtime.Serialization;
using ZALNETIA.Common.Extensions;
using ServiceStack.DataAnnotations;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// PerfLogs is the model object representing response time statistics per task
	/// </summary>
	[OpenApiTag("Performance Analytics")]
	[DataContract]
	public class PerfLogs : IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity, IHasDateCreated, IHasUpdateUser, IAppCodeSpecificEntity
	{
		[NonAuditable]
		[AutoIncrement, PrimaryKey]
		[AutoQueryable]
		[IntegerIdentifier]
		public int Id { get; set; }

		public string AppCode { get; set; }

		[SortableIndex(9000)]
		[NonAuditable]
		[LinkStructure(structureStyle: LinkStyles.ObjectLink)]
		public int ProjectId { get; set; }

		[NonAuditable]
		[DateTimeField(rules: DateRules.YearMonthDateMidnight)]
		public DateTime DateCreated { get; set; }

		[NonAuditable]
		[SortableIndex(9001)]
		public int UpdateUserId { get; set; }

		// External
		[SortableIndex(9002)]
		[NonAuditable]
		public string UserName { get; set; }

		/// <summary>
		/// Lower sort indexes put the task and timing columns ahead of project, user and name.
		/// </summary>
		[SortableIndex(100)]
		public string Task { get; set; }

		[SortableIndex(110)]
		[NonAuditable]
		public int NbrInstances { get; set; }
		
		[SortableIndex(200)]
		public double TotResponseInSecs { get; set; }

		/// <summary>
		/// Stored, not computed here. If kept in step with TotResponseInSecs, 4 instances totalling
		/// 10.0 seconds give 2.5.
		/// </summary>
		[SortableIndex(210)]
		public double AvgResponseInSecs { get; set; }
	}
}
