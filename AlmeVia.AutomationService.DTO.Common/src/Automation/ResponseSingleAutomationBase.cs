/*
 * Carries the agent (test runner) a test should run with and the test timeout in seconds; both are
 * marked required in the ServiceStack API metadata.
 */
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.AutomationService.DTO.Common.Automation
{
    public class ResponseSingleAutomationBase : IResponseDto
    {
        [ApiMember(Name = "Agent", Description = "The agent (test runner) to run the test with", ParameterType = "body", DataType = "string", IsRequired = true)]
        public string Agent { get; set; }

        /// <summary>
        /// Timeout is a plain int, so it cannot be null and reads 0 when never set.
        /// </summary>
        [ApiMember(Name = "Timeout", Description = "The test timeout in seconds", ParameterType = "body", DataType = "int", IsRequired = true)]
        public int Timeout { get; set; }
    }
}
