using ServiceStack.Common.Utils;
using ServiceStack.ServiceHost;
using AlmeVia.AutomationService.DTO.Common.TestRun;
using AlmeVia.AutomationService.DTO.V2.TestRunItem;

namespace AlmeVia.AutomationService.DTO.V2.TestRun
{
    /// <summary>
    /// Represents a test run container.
    /// </summary>
    [Api("TestRun Service")]
    public class ResponseSingleRunV2 : ResponseSingleRunBase
    {

        /// <summary>
        /// Gets or sets the test run items.
        /// </summary>
        [ApiMember(Name="TestRunItems", Description="The tests to run", ParameterType="body", DataType="ResponseSingleRunItemV2[]", IsRequired=true)]        
        public ResponseSingleRunItemV2[] TestRunItems { get; set; }
      
    }
}
