/*
 * Describes a POST request that removes several items from one test set in a single call.
 * ServiceStack fills ProjectId and Id from the {ProjectId} and {Id} placeholders in the route. The
 * keys to act on come from the request body as the Ids array.
 */
namespace ralbeRio.Service.Entity.UI.TestSetItem
{
    using System.Runtime.Serialization;

    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;

    using ZALNETIA.Common.Constants;
    using ZALNETIA.Common.Domain;

    using ServiceStack.ServiceHost;

    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/deleteitems", "POST")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetItemDeleteArrayRequest : IRequestDelete<int>, IRelatedTo<TestSetItem>, ISequentialDto
    {
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Marked required in the data contract, yet an empty array still satisfies that. Duplicate
        /// entries are not filtered here.
        /// </summary>
        [DataMember(Name = "Ids", IsRequired = true)]
        public int[] Ids { get; set; }

        /// <summary>
        /// Read from the query string; being a bool, it is false when the parameter is absent.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
