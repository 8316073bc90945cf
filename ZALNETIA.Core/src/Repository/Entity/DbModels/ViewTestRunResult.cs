/*
 * Maps dbo.View_TestRunResults to one object per step result, keyed by TestRunResultId read into
 * Id and tied to its item by the required TestRunItemId. Step, ExpectedResult and ActualResult are
 * not marked NotUpdatableField, while TestRunId, IterationCnt and IsTokenized are.
 */
namespace ZALNETIA.Core.Repository.Entity.DbModels
{
	using System.ComponentModel.DataAnnotations;
	using ServiceStack.DataAnnotations;
	using ServiceStack.OrmLite;
	using ZALNETIA.Common.Attributes;
	using ZALNETIA.Core.Repository.Entity.Attributes;
	using ZALNETIA.Core.Repository.Entity.Interfaces;

	[Schema("dbo")]
	[Alias("View_TestRunResults")]
	[Cacheable("TestRunResults")]
	public class ViewTestRunResult : IDbEntity, ZALNETIA.Common.Contracts.IIdentifiableEntity<int>
	{
		[Alias("TestRunResultId")]
		[NotUpdatableField]
		[Required]
		[PrimaryKey]
		public int Id { get; set; }

		[Required]
		public int TestRunItemId { get; set; }

		[Required]
		public int Seq { get; set; }

		[Required]
		public string IsStoppedOnFail { get; set; }

		[Required]
		public string StatusCode { get; set; }

		public string Step { get; set; }

		public string ExpectedResult { get; set; }

		public string ActualResult { get; set; }

		public int? TestStepId { get; set; }

		public string StepCriteria { get; set; }

		[NotUpdatableField]
		[DoNotCopyToRecordset]
		public int? ProjId { get; set; }

		/// <summary>
		/// TestRunId is nullable here, although ViewTestRunItem holds it as a required int.
		/// </summary>
		[NotUpdatableField]
		public int? TestRunId { get; set; }

		[NotUpdatableField]
		public int? IterationCnt { get; set; }

		[NotUpdatableField]
		[Required]
		public string IsTokenized { get; set; }
	}
}
