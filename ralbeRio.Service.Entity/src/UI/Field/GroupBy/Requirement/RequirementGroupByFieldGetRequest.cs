/*
 * Declares the GET request for /ui/projects/{ProjectId}/functionalspecs/groupfields, marked with
 * EntityCode.Requirement, whose typed ServiceStack client call returns a
 * ResponseGroupByFieldCollection.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Field.GroupBy.Requirement
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/functionalspecs/groupfields", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementGroupByFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseGroupByFieldCollection>
    {
        /// <summary>
        /// Bound from the path segment, so /ui/projects/7/functionalspecs/groupfields yields
        /// ProjectId 7.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
