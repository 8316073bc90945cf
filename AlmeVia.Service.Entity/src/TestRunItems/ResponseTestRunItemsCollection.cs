/*
 * Wire shapes for test run items. A collection response wraps an array of
 * TestRunItemResponseSingle with metadata. SaveRunItemRequestBase carries the project, run and
 * item IDs from the path, plus optional result fields and a list of TestStepItem steps, and
 * declares TestRunItemResponseSingle as its return type. Each item response embeds its
 * TestRunResultResponseSingle records, which come from the TestRunResults namespace.
 */
using System;
using System.Collections.Generic;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Interfaces;
using AlmeVia.Service.Entity.TestRunResults;

namespace AlmeVia.Service.Entity.TestRunItems
{
    /// <summary>
    /// Overrides both base members only to attach ApiMember docs.
    /// </summary>
    public class ResponseTestRunItemsCollection : CollectionResponseBase<TestRunItemResponseSingle>
    {
        [ApiMember(Name = "Metadata", Description = "Metadata about the test run items list", ParameterType = "body", DataType = "Metadata", IsRequired = true)]
        public override CollectionResponseMetadata Metadata { get; set; }

        [ApiMember(Name = "Results", Description = "An array of test run items", ParameterType = "body", DataType = "List", IsRequired = true)]
        public override TestRunItemResponseSingle[] Results { get; set; }  
    }
	
	/// <summary>
	/// Declares no Route of its own, while its ApiMember docs mark all three IDs as path
	/// parameters.
	/// </summary>
	public class SaveRunItemRequestBase : IRequestDto, IProjectSpecificDto, IIdentifiableDto, IReturn<TestRunItemResponseSingle>
	{
		[ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the test run", ParameterType = "path", DataType = "int", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Id is the test run, not the item; the item is ItemId below.
		/// </summary>
		[ApiMember(Name = "Id", DataType="int", Description="The ID of the test run that contains the item", IsRequired = true, ParameterType="path")]
		public int Id { get; set; }

		[ApiMember(Name = "ItemId", DataType = "int", Description = "The ID of the test run item that has the fields you need to update", IsRequired = true, ParameterType = "path")]
		public int ItemId { get; set; }

		/// <summary>
		/// These are nullable, so a client can leave them out and they bind as null instead of
		/// false or 0.
		/// </summary>
		public bool? Critical { get; set; }
		
		public int? RunTime { get; set; }
		
		public int? RunByUserId { get; set; }		
		
		public int? RunByHostId { get; set; }

		public bool? SaveToTestLibrary { get; set; }
		
		public string StatusCode { get; set; }
		
		/// <summary>
		/// Stays null when the client sends no steps.
		/// </summary>
		public List<TestStepItem> Steps { get; set; }		
	}

	public class TestStepItem : IRequestDto
	{
		public int? Seq { get; set; }
		
		public string StepName { get; set; }
		
		public string StepCriteria { get; set; }
		
		public string StatusCode { get; set; }
		
		public int? TestStepId { get; set; }

		/// <summary>
		/// Unlike Seq and TestStepId, this is not nullable, so an omitted value reads as 0.
		/// </summary>
		public int TestRunResultId { get; set; }
		
		public string ExpectedResult { get; set; }
		
		public string ActualResult { get; set; }
		public bool? Critical { get; set; }
	}
	
    /// <summary>
    /// Flat view of one run item that carries display names beside the related IDs, such as the
    /// release, configuration and test set.
    /// </summary>
    public class TestRunItemResponseSingle : IResponseDto
    {
        public int Id { get; set; }

        public int? TestSetId { get; set; }

        public int ProjectId { get; set; }

        public int TestRunId { get; set; }

        public int TestId { get; set; }

        public string TestName { get; set; }

        public int? Version { get; set; }

        public int SequenceNumber { get; set; }

        public int SeqToken { get; set; }

        public string StatusCode { get; set; }

        public DateTime? DateStarted { get; set; }

        public DateTime? DateFinished { get; set; }

        /// <summary>
        /// Raw value, with a separate preformatted string below.
        /// </summary>
        public int? RunTime { get; set; }
		
		public string RunTimeFormatted { get; set; }

        public bool IsStoppedOnFail { get; set; }

        public string LastRunByName { get; set; }

        public int? ReleaseId { get; set; }

        public string ReleaseName { get; set; }
        
        public int? TestConfigId { get; set; }

        public string ConfigurationName { get; set; }

        public string TestSetName { get; set; }

        public int? AvgRunTime { get; set; }
		
		public string AvgRunTimeFormatted { get; set; }

        public string FolderName { get; set; }

        public string TestDescription { get; set; }

        public DateTime? LastRunDate { get; set; }

        public int? IterationCnt { get; set; }
		
		public bool IsTokenized { get; set; }
			
		/// <summary>
		/// Unlike DateStarted and DateFinished, this is not nullable, so it always holds a date,
		/// which is DateTime.MinValue if never set.
		/// </summary>
		public DateTime TestRunStarted { get; set; }
		
		public int? RunByUserId { get; set; }
		
		public string RunByUserName { get; set; }
		
		public string LastRunStatus { get; set; }

		public int? StatusUpdatedBy { get; set; }
		
		public string StatusUpdatedByUserName { get; set; }
		
		/// <summary>
		/// Nested result records for this item, from the TestRunResults namespace.
		/// </summary>
		public TestRunResultResponseSingle[] TestRunResults { get; set; }
		
		public int? RunByHostId { get; set; }
		
		public string FileReport { get; set; }
		
		public string FileLog { get; set; }
		
		public bool Automated { get; set; }
		
		public string TestHost { get; set; }
	}
}
