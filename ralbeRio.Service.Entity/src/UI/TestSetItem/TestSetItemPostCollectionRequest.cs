using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ServiceStack.ServiceHost;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.TestSetItem
{
    /// <summary>
    ///  Represents test set item service POST COLLECTION operation request
    /// </summary>
    [DataContract]
    [Api(Description = "TestSetItem service")]
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/items/collection", "POST", Summary = "Adds collection of the tests to test set", Notes = "")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestSet)]
    public class TestSetItemPostCollectionRequest : IRequestPost,
                                                    IEntityIdSpecificDto<Int32>, 
                                                    IProjectSpecificDto,
                                                    IReturn<TestSetItemResponseCollection>,
                                                    ISequentialDto
    {
        /// <summary>
        /// Represents test set entity id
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

        /// <summary>
        /// Represents an array of the test set items for Add operation
        /// </summary>
        [DataMember(Name = "Items")]
        [Description("An array of the test set items for Add operation")]
        public TestSetItemForAdd[] Items { get; set; }

        /// <summary>
        /// Represents is sequential operation
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public Boolean IsSequentialRequest { get; set; }
    }
}
