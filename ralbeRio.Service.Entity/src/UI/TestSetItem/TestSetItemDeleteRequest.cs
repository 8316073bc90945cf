/*
 * Describes a DELETE request for a single test set item, with every key taken from the URL.
 * ProjectId, Id and TestSetItemId fill the three route placeholders of the same names. Unlike the
 * array variant, the item is named in the path instead of a body array. This class also declares
 * the entity-ID and project interfaces.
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
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/items/{TestSetItemId}", "DELETE")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetItemDeleteRequest : IRequestDelete<int>, IRelatedTo<TestSetItem>, ISequentialDto, IEntityIdSpecificDto<int>, IProjectSpecificDto
    {
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// The property name must match the {TestSetItemId} placeholder in the route for path
        /// binding to fill it; otherwise it stays 0.
        /// </summary>
        [DataMember(Name = "TestSetItemId", IsRequired = true)]
        [ApiMember(Name = "TestSetItemId", ParameterType = "path", IsRequired = true)]
        public int TestSetItemId { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Query-string flag, false when the parameter is left off the URL.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
