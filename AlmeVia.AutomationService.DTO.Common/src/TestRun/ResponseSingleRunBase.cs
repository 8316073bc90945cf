/*
 * Summary of one test run: its ID and status string, whether its tests must run in the listed
 * order, and the agent to run them. All four fields are marked required.
 */
using System.Diagnostics.CodeAnalysis;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.AutomationService.DTO.Common.TestRun
{
    [ExcludeFromCodeCoverage]
    public class ResponseSingleRunBase : IResponseDto
    {
        [ApiMember(Name = "Id", Description = "The test run ID", ParameterType = "body", DataType = "int", IsRequired = true)]
        public int Id { get; set; }
        
        /// <summary>
        /// When true, the metadata says the tests must run in the order listed.
        /// </summary>
        [ApiMember(Name = "IsSequential", Description = "Whether tests need to be run in the order listed", ParameterType = "body", DataType = "bool", IsRequired = true)]
        public bool IsSequential { get; set; }

        [ApiMember(Name = "Status", Description = "The test run status", ParameterType = "body", DataType = "string", IsRequired = true)]
        public string Status { get; set; }

        /// <summary>
        /// A single string here, unlike the string array named Agents on the host DTOs.
        /// </summary>
        [ApiMember(Name = "Agents", Description = "The agent to use for the test run", ParameterType = "body", DataType = "string", IsRequired = true)]
        public string Agents { get; set; }    
    }
}
