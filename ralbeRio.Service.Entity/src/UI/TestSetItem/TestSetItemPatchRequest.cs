using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ServiceStack.ServiceHost;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.TestSetItem
{
    /// <summary>
    /// Represents test set item service Patch operation request
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/items/{TestSetItemId}", "PATCH")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestSet)]
    public class TestSetItemPatchRequest : IRequestPatch<Int32>, 
                                           IReturn<TestSetItemResponseSingle>,
                                           IProjectSpecificDto,
                                           IEntityIdSpecificDto<Int32>,
                                           IRelatedTo<ZALNETIA.Common.Domain.TestSetItem>,
                                           ISequentialDto
    {
        /// <summary>
        /// Represents test id
        /// </summary>
        [DataMember(Name = "TestId")]
        public Int32? TestId { get; set; }

        /// <summary>
        /// Represents is test set item active
        /// </summary>
        [DataMember(Name = "IsTestSetItemActive")]
        public Boolean? IsTestSetItemActive { get; set; }

        /// <summary>
        /// Represents execution setting related to failed tests
        /// </summary>
        [DataMember(Name = "IsStoppedOnFail")]
        public Boolean? IsStoppedOnFail { get; set; }

        /// <summary>
        /// Represents assignee user id
        /// </summary>
        [DataMember(Name = "AssigneeUserId")]
        public Int32? AssigneeUserId { get; set; }

        /// <summary>
        /// Represents default host executor
        /// </summary>
        [DataMember(Name = "DefaultHostId")]
        public Int32? DefaultHostId { get; set; }
        
        /// <summary>
        /// Represents sequential number
        /// </summary>
        [DataMember(Name = "Seq")]
        public Int32? Seq { get; set; }

        /// <summary>
        /// Represents test set item id
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public Int32 Id { get; set; }

        /// <summary>
        /// Represents tests set item
        /// </summary>
        [DataMember(Name = "TestSetItemId", IsRequired = true)]
        [ApiMember(Name = "TestSetItemId", ParameterType = "path", IsRequired = true)]
        public Int32 TestSetItemId { get; set; }
        
        /// <summary>
        /// Represents project id
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public Int32 ProjectId { get; set; }

        /// <summary>
        /// Represents is sequential operation
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public Boolean IsSequentialRequest { get; set; }
        
        /// <summary>
        /// Represents a dictionary of parameter's values accessed by names
        /// </summary>
        [DataMember(Name = "TestParams")]
        [Description("Represents a dictionary of parameter's values accessed by names")]
        public Dictionary<String, String> TestParams { get; set; }
    }
}
