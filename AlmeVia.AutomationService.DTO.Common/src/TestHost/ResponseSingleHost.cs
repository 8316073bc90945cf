/*
 * Host record named as the reply type by the by-ID, by-name, POST and PATCH host requests. It
 * mirrors the IRequestWrite fields and adds Id and SecurityToken. Every field is marked not
 * required in the metadata. Unlike the requests, IsActive here is a plain bool, so the reply
 * always holds a definite true or false.
 */
using System.Diagnostics.CodeAnalysis;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.AutomationService.DTO.Common.TestHost
{
    [Api("TestHost Service")]
    [ExcludeFromCodeCoverage]
    public class ResponseSingleHost : IResponseDto
    {
        /// <summary>
        /// An int, so a record with no assigned Id reads 0.
        /// </summary>
        [ApiMember(Name = "Id", Description = "The host ID", ParameterType = "body", DataType = "int", IsRequired = false)]
        public int Id { get; set; }

        [ApiMember(Name = "HostName", Description = "The computer name", ParameterType = "body", DataType = "string", IsRequired = false)]
        public string HostName { get; set; }

        [ApiMember(Name = "HostConfiguration", Description = "System information (for example, hardware and software configuration) in an arbitrary format", ParameterType = "body", DataType = "string", IsRequired = false)]
        public string HostConfiguration { get; set; }

        /// <summary>
        /// A string array, matching Agents on both host request types.
        /// </summary>
        [ApiMember(Name = "Agents", Description = "An array of agents (test runners) installed on the host", ParameterType = "body", DataType = "string[]", IsRequired = false)]
        public string[] Agents { get; set; }

        [ApiMember(Name = "OS", Description = "The operating system's name and version", ParameterType = "body", DataType = "string", IsRequired = false)]
        public string OS { get; set; }

        /// <summary>
        /// Non-nullable: a null IsActive on a request has no counterpart here, and an unset value
        /// reads false.
        /// </summary>
        [ApiMember(Name = "IsActive", Description = "True if users can run tests on this host; otherwise, false", ParameterType = "body", DataType = "bool", IsRequired = false)]
        public bool IsActive { get; set; }

        /// <summary>
        /// Present only on the reply; none of the host request types has a SecurityToken field.
        /// </summary>
        [ApiMember(Name = "SecurityToken", Description = "The host's unique token", ParameterType = "body", DataType = "string", IsRequired = false)]
        public string SecurityToken { get; set; }

        [ApiMember(Name = "AgentVersion", Description = "The host's Agent Version", ParameterType = "body", DataType = "string", IsRequired = false)]
        public string AgentVersion { get; set; }
    }
}
