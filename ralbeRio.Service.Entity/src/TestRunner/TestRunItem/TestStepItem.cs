/*
 * Describes one step inside the Steps list of TestRunItemPatchRequest. It pairs a step's name and
 * criteria with its expected and actual results, its status and whether it is critical. It has no
 * route of its own, so it travels only nested inside another request.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.TestRunner.TestRunItem
{
    [DataContract, Api]
    public class TestStepItem
    {
        [DataMember(Name = nameof(Seq))]
        [Description("The ordinal number of the step in the test")]
        public int? Seq { get; set; }
        
        [DataMember(Name = nameof(StepName))]
        [Description("The name of the step")]
        public string StepName { get; set; }

        [DataMember(Name = nameof(StepCriteria))]
        [Description("Step Criteria")]
        public string StepCriteria { get; set; }

        [DataMember(Name = nameof(StatusCode))] 
        [Description("The status of the test step")]
        public string StatusCode { get; set; }

        /// <summary>
        /// TestStepId is nullable, so a step sent without it deserializes with null here.
        /// </summary>
        [DataMember(Name = nameof(TestStepId))]
        [Description("The unique identifier of the test step")]
        public int? TestStepId { get; set; }

        /// <summary>
        /// TestRunResultId is a plain int, the only non-nullable member in this class, so it reads
        /// 0 when the JSON omits it.
        /// </summary>
        [DataMember(Name = nameof(TestRunResultId))]
        [Description("The unique identifier of the test run result")]
        public int TestRunResultId { get; set; }
        
        [DataMember(Name = nameof(ExpectedResult))]
        [Description("Expected result of the test run")]
        public string ExpectedResult { get; set; }
        
        [DataMember(Name = nameof(ActualResult))]
        [Description("Actual result of the test run")]
        public string ActualResult { get; set; }
        
        [DataMember(Name = nameof(Critical))]
        [Description("Specifies whether the test run item is critical")]
        public bool? Critical { get; set; }

    }
}
