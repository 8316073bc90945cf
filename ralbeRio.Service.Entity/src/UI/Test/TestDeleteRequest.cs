/*
 * Defines the DELETE request for a test, addressed by the project and test ids in the route.
 * IReturnVoid tells typed clients that no response body comes back.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.UI.Test
{
    [DataContract]
    [Api(Description = "Test service")]
    [Route("/ui/projects/{ProjectId}/tests/{Id}", "DELETE",
        Summary = "Delete test", Notes = "*test service notes*")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestDeleteRequest : IRequestDelete<int>, IReturnVoid, IRelatedTo<ZALNETIA.Common.Domain.Test>, ISequentialDto, IEntityIdSpecificDto<int>, IProjectSpecificDto
    {
        /// <summary>
        /// Bound from the {Id} segment of the route, so it names the test to delete.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Optional query flag. Because it is a plain bool, it is false whenever the query string
        /// omits it, so only an explicit ?IsSequentialRequest=true sets it.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query", IsRequired = false)]
        public bool IsSequentialRequest { get; set; }
    }
}
