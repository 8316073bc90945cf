/*
 * Describes the GET request that asks which test sets and tests contain a given test within a
 * project. ServiceStack binds the {ProjectId} and {Id} route segments to the matching properties.
 * Paging and the settings flag arrive as query parameters. The IReturn marker ties the request to
 * TestOwnEntityCollectionResponse as its reply.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.UI.EntityLinkedToTest
{
    [DataContract]
    [Api(Description = "TestStep service")]
    [Route("/ui/projects/{ProjectId}/tests/{Id}/EntitiesLinkedToTest", "GET", Summary = "Get test sets and tests containing this test", Notes = "*Test service notes*")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class EntityLinkedToTestGetAllByTestIdRequest : IRequestAll, IEntityIdSpecificDto<int>, IReturn<TestOwnEntityCollectionResponse>, IRelatedTo<ZALNETIA.Common.Domain.EntityLinkedToTest>, IProjectSpecificDto
    {
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Offset and Limit are nullable, so a caller can omit either one instead of sending zero.
        /// </summary>
        [DataMember]
        [ApiMember(ParameterType = "query")]
        public int? Offset { get; set; }

        [DataMember]
        [ApiMember(ParameterType = "query")]
        public int? Limit { get; set; }

        /// <summary>
        /// SaveSettings is a plain bool, so it is false when it is left out of the query string.
        /// </summary>
        [DataMember(Name = "SaveSettings")]
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        public bool SaveSettings { get; set; }
    }
}
