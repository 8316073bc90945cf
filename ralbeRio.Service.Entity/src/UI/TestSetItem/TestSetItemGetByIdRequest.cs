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
    /// Represents test set item service GetById operation request
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/items/{TestSetItemId}", "GET")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestSet)]
    public class TestSetItemGetByIdRequest : IRequestById<Int32>,
                                             IReturn<TestSetItemResponseSingle>,
                                             IProjectSpecificDto,
                                             IEntityIdSpecificDto<Int32>,
                                             IRelatedTo<ZALNETIA.Common.Domain.TestSetItem>
    {
        /// <summary>
        /// Represents parent Entity id
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public Int32 Id { get; set; }

        /// <summary>
        /// Represents TestSetItemId id
        /// </summary>
        [DataMember(Name = "TestSetItemId", IsRequired = true)]
        [ApiMember(Name = "TestSetItemId", ParameterType = "path", IsRequired = true)]
        public Int32 TestSetItemId { get; set; }

        /// <summary>
        /// Represents project id
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId",ParameterType = "path", IsRequired = true)]
        public Int32 ProjectId { get; set; }
    }
}
