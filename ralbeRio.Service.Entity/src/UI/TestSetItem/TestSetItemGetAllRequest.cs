using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ServiceStack.ServiceHost;
using System;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.TestSetItem
{
    /// <summary>
    /// Represents test set item service GetAll operation request
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/items", "GET")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestSet)]
    public class TestSetItemGetAllRequest : IReturn<TestSetItemResponseCollection>,
                                            IEntityIdSpecificDto<int>,
                                            IProjectSpecificDto,
                                            IRelatedTo<ZALNETIA.Common.Domain.TestSetItem>,
                                            IRequestDto
    {
        /// <summary>
        /// Represents TEst set id
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public Int32 Id { get; set; }

        /// <summary>
        /// Represents project id
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public Int32 ProjectId { get; set; }
    }
}
