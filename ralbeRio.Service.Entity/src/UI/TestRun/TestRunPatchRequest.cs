/*
 * Describes the PATCH request on a single test run, addressed by project and run id, answered with
 * a TestRunResponseSingle. Apart from the path ids and a query flag, it carries one body value,
 * StatusCode.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.TestRun
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testruns/{Id}", "PATCH")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestRun)]
    public class TestRunPatchRequest : IProjectSpecificDto, IRequestPatch<int>, IRequestById<int>, IReturn<TestRunResponseSingle>, IEntityIdSpecificDto<int>, IRelatedTo<ZALNETIA.Common.Domain.TestRun>, ISequentialDto
    {
        /// <summary>
        /// Same path as the get-by-id request. The PATCH verb on the route is what selects this
        /// DTO.
        /// </summary>
        [ApiMember(Name = "ProjectId", Description = "Id of the project the test run belongs to", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// StatusCode has no ApiMember entry, so it is not documented as a path or query parameter.
        /// It is a plain string and may be null if not sent.
        /// </summary>
        [DataMember(Name = "StatusCode")]
        public string StatusCode { get; set; }

        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Sent as a query value. Because it is a plain bool, omitting it means false.
        /// </summary>
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        [DataMember(Name = "IsSequentialRequest")]
        public bool IsSequentialRequest { get; set; }
    }
}
