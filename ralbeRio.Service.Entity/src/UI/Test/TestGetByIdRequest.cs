/*
 * Describes the request for fetching a single test within a project, sent as a GET whose path
 * carries both ProjectId and Id. Both values are bound from the path and marked required, and
 * IReturn declares TestResponseSingle as the reply type.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Test
{
    /// <summary>
    /// This request carries no paging, filter, sorting or grouping fields, only the two path keys;
    /// the int Id matches the int type argument given to IRequestById and IEntityIdSpecificDto.
    /// </summary>
    [DataContract]
    [Api("Test service")]
    [Route("/ui/projects/{ProjectId}/tests/{Id}", "GET", Notes = "*test service notes*", Summary = "Get test")]
    [EntityCodeSpecificRequest(EntityCode.Test)]

    public class TestGetByIdRequest : IRequestById<int>, IRequestDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IProjectSpecificDto, IReturn<TestResponseSingle>, IRelatedTo<ZALNETIA.Common.Domain.Test>
    {
        /// <summary>
        /// The test ID.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Project that contains the object.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
