/*
 * Reply shapes for a test run item and its steps, named as the return type by the run item PATCH
 * request. The item reply gives status, UTC start and finish, run time in seconds, and an array of
 * step results. Its field names match the PATCH request's tracked fields and TestRunResults.
 * SequenceNumber and StopOnFail appear only on the reply side. Every value is a plain field here,
 * with no presence flags.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.AutomationService.DTO.Common.TestRunItem
{
    [ExcludeFromCodeCoverage]
    public class ResponseSingleRunItemBase : IResponseDto
    {
        /// <summary>
        /// 1-based, matching RequestRunItemBase.SequenceNumber, so the item reported as 1 is the
        /// one addressed with SequenceNumber 1 in the path.
        /// </summary>
        [ApiMember(Name = "SequenceNumber", Description = "The 1-based index of the test in the test set", ParameterType = "body", DataType = "int", IsRequired = true)]
        public int SequenceNumber { get; set; }

        [ApiMember(Name = "StopOnFail", Description = " For test sets: whether to fail the rest of the tests if this test fails", ParameterType = "body", DataType = "bool", IsRequired = true)]
        public bool StopOnFail { get; set; }

        [ApiMember(Name = "Status", Description = " The test status", ParameterType = "body", DataType = "string", IsRequired = true)]
        public string Status { get; set; }

        /// <summary>
        /// Metadata says UTC, but the DateTime type itself does not enforce the Kind.
        /// </summary>
        [ApiMember(Name = "DateStarted", Description = "The UTC date and time the test started", ParameterType = "body", DataType = "DateTime", IsRequired = true)]
        public DateTime DateStarted { get; set; }

        [ApiMember(Name = "DateFinished", Description = "The UTC date and time the test finished", ParameterType = "body", DataType = "DateTime", IsRequired = true)]
        public DateTime DateFinished { get; set; }

        /// <summary>
        /// A whole number of seconds, so time below one second cannot be expressed.
        /// </summary>
        [ApiMember(Name = "RunTime", Description = "The test's run time in seconds", ParameterType = "body", DataType = "int", IsRequired = true)]
        public int RunTime { get; set; }

        /// <summary>
        /// One entry per step, each shaped as ResponseSingleRunResult below.
        /// </summary>
        [ApiMember(Name = "TestRunResults", Description = "The test step results", ParameterType = "body", DataType = "ResponseSingleRunResult[]", IsRequired = true)]
        public ResponseSingleRunResult[] TestRunResults { get; set; }
    }

    /// <summary>
    /// Step reply: it adds SequenceNumber and StopOnFail, which RequestRunResultPatch lacks, and it
    /// has no StepCriteria field even though the patch side tracks one.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ResponseSingleRunResult
    {
        /// <summary>
        /// 1-based within the item's steps, so the first step is 1.
        /// </summary>
        [ApiMember(Name = "SequenceNumber", Description = "The 1-based index of the test step", ParameterType = "body", DataType = "int", IsRequired = true)]
        public int SequenceNumber { get; set; }

        /// <summary>
        /// Per step, the counterpart of the item-level StopOnFail above.
        /// </summary>
        [ApiMember(Name = "StopOnFail", Description = "Whether to fail the rest of the test steps if this step fails", ParameterType = "body", DataType = "bool", IsRequired = true)]
        public bool StopOnFail { get; set; }

        [ApiMember(Name = "Status", Description = "The test step status", ParameterType = "body", DataType = "string", IsRequired = true)]
        public string Status { get; set; }

        [ApiMember(Name = "Step", Description = "The test step description", ParameterType = "body", DataType = "string", IsRequired = true)]
        public string Step { get; set; }

        [ApiMember(Name = "ExpectedResult", Description = "The expected results of the test step", ParameterType = "body", DataType = "string", IsRequired = true)]
        public string ExpectedResult { get; set; }

        [ApiMember(Name = "ActualResult", Description = "The actual results of the test step", ParameterType = "body", DataType = "string", IsRequired = true)]
        public string ActualResult { get; set; }
    }
}
