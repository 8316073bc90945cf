using ServiceStack.ServiceHost;
using AlmeVia.AutomationService.DTO.Common.Automation;
using AlmeVia.AutomationService.DTO.Common.TestRunItem;


namespace AlmeVia.AutomationService.DTO.V2.Automation
{
    /// <summary>
    /// Represents a single test automation.
    /// </summary>
    [Api("Automation Service")]
    public class ResponseSingleAutomationV2 : ResponseSingleAutomationBase
    {        
      
        /// <summary>   
        /// Indicates whether to run test in a temporary folder or in-place(if possible)
        /// </summary>
        [ApiMember(Name="RunMode", Description="Indicates whether to run test in a temporary folder or in-place(if possible)", ParameterType="body", DataType="int", IsRequired=true)]
        public int RunMode { get; set; }

        /// <summary>
        /// The parameters to pass to the test run item through the API call.
        /// </summary>
        [ApiMember(Name="Params", Description="The test parameters", ParameterType="body", DataType="object", IsRequired=true)]       
        public object Params { get; set; }

    }
}
