/*
 * Declares the GET request for /ui/projects/{ProjectId}/testsets/groupfields, marked with
 * EntityCode.TestSet and typed to return a ResponseGroupByFieldCollection; its Notes ask for an
 * existing project and Read privilege for TestSets.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Field.GroupBy.TestSet
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testsets/groupfields", "GET", Summary = "Returns a list of fields of the test sets for group by operation", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for TestSets.")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetGroupByFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseGroupByFieldCollection>
    {
        /// <summary>
        /// Sole member, bound from the path, so /ui/projects/4/testsets/groupfields gives ProjectId
        /// 4.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
