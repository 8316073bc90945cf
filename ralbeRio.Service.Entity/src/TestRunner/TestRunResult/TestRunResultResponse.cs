using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.TestRunner.TestRunResult
{
	/// <summary>
	/// One step result inside a run item. Id holds this entity's identifier. TestStepId links back
	/// to the test definition's step.
	/// </summary>
	[ApiAttribute]
	[DataContract]
	public class TestRunResultResponse : IEntityIdSpecificDto<int>, IResponseDto
	{
		/// <summary> 
		/// Gets or sets the unique identifier of the test run
		/// </summary>
		[DataMember(Name = "Id")]
		[System.ComponentModel.Description("The unique identifier of the test run")]
        public int Id { get; set; }

		/// <summary> 
		/// Gets or sets the unique identifier of the test run item
		/// </summary>
		[DataMember(Name = "TestRunItemId")]
		[System.ComponentModel.Description("The unique identifier of the test run item")]
        public int TestRunItemId { get; set; }

		/// <summary>
		/// Gets or sets the number of the step in the test
		/// </summary>
		[System.ComponentModel.Description("The ordinal number of the step in the test")]
        [DataMember(Name = "Seq")]
        public int Seq { get; set; }

		/// <summary>
		/// Gets or sets whether the test will stop if the step fails
		/// </summary>
		[System.ComponentModel.Description("Specifies whether the test will stop if the step fails")]
        [DataMember(Name = "IsStoppedOnFail")]
        public bool IsStoppedOnFail { get; set; }

		/// <summary>
		/// Gets or sets the step status
		/// </summary>
		[System.ComponentModel.Description("The status of the test set")]
        [DataMember(Name = "StatusCode")]
        public string StatusCode { get; set; }

		/// <summary>
		/// Gets or sets the step name
		/// </summary>
		[System.ComponentModel.Description("The name of the step")]
        [DataMember(Name = "StepName")]
        public string StepName { get; set; }

		/// <summary>
		/// Gets or sets the step criteria
		/// </summary>
		[System.ComponentModel.Description("Step Criteria")]
        [DataMember(Name = "StepCriteria")]
        public string StepCriteria { get; set; }

		/// <summary>
		/// Gets or sets the step expected result
		/// </summary>
		[System.ComponentModel.Description("Expected result of the test run")]
        [DataMember(Name = "ExpectedResult")]
        public string ExpectedResult { get; set; }

		/// <summary>
		/// Gets or sets the step actual result
		/// </summary>
		[System.ComponentModel.Description("Actual result of the test run")]
        [DataMember(Name = "ActualResult")]
        public string ActualResult { get; set; }

		/// <summary>
		/// Gets or sets the id of the step
		/// </summary>
		[System.ComponentModel.Description("The unique identifier of the test step")]
        [DataMember(Name = "TestStepId")]
        public int TestStepId { get; set; }

		/// <summary>
		/// Gets or sets the id of the project
		/// </summary>
		[System.ComponentModel.Description("The unique identifier of the project")]
        [DataMember(Name = "ProjectId")]
        public int ProjectId { get; set; }

		/// <summary>
		/// Gets or sets the IterationCnt
		/// </summary>
        [DataMember(Name = "IterationCnt")]
		[System.ComponentModel.Description("Count of iteration")]
		public int IterationCnt { get; set; }

        /// <summary>
        /// Reports whether the result text was tokenized, which a client may need to know before
        /// rendering it.
        /// </summary>
        [DataMember(Name = "IsTokenized")]
        [System.ComponentModel.Description("Specifies whether the test run result is tokenized")]
        public bool IsTokenized { get; set; }

        /// <summary>
        /// Count of files attached to the test step definition.
        /// </summary>
        [DataMember(Name = "NbrFilesTestStep")]
        [System.ComponentModel.Description("Number of test step files")]
        public int NbrFilesTestStep { get; set; }

		/// <summary>
		/// Count of files attached to this result. It is separate from the step's own files.
		/// </summary>
		[DataMember(Name = "NbrFilesTestRunResult")]
		[System.ComponentModel.Description("Number of test run result files")]
		public int NbrFilesTestRunResult { get; set; }
		}
}
