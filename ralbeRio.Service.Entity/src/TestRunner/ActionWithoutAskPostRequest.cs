/*
 * Request DTO bound from a POST to a project's test runner action path. It carries one required
 * action string in the body, and IReturnVoid marks that the call sends back no typed response.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.TestRunner
{
    [ApiAttribute]
    [DataContract]
    [Route("/projects/{ProjectId}/testrunner/actionwithoutask", "POST")]
    public class ActionWithoutAskPostRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
    {
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Required in the data contract, but nothing in this type limits which strings are
        /// accepted.
        /// </summary>
        [DataMember(Name = "Action", IsRequired = true)]
        public string Action { get; set; }
    }
}
