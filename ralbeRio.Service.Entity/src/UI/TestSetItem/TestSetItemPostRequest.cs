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
    /// Represents test set item service request POST operation
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/items", "POST")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestSet)]
    public class TestSetItemPostRequest : IRequestPost, 
                                          IEntityIdSpecificDto<Int32>, 
                                          IReturn<TestSetItemResponseSingle>,
                                          IProjectSpecificDto,
                                          IRelatedTo<ZALNETIA.Common.Domain.TestSetItem>
    {
        /// <summary>
        /// Represents test entities TestId
        /// </summary>
        [DataMember(Name = "TestId")]
        public Int32 TestId { get; set; }

        /// <summary>
        /// Represents is test active
        /// </summary>
        [DataMember(Name = "IsActive")]
        public Boolean IsActive { get; set; }

        /// <summary>
        /// Represents execution setting related to failed tests
        /// </summary>
        [DataMember(Name = "IsStoppedOnFail")]
        public Boolean IsStoppedOnFail { get; set; }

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
        public Int32 Seq { get; set; }        

        /// <summary>
        /// Represents project id
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public Int32 ProjectId { get; set; }        
        
        /// <summary>
        /// Represents test entity id
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public Int32 Id { get; set; }       
        
        /// <summary>
        /// Represents a dictionary of parameter's values accessed by names
        /// </summary>
        [DataMember(Name = "TestParams")]
        [Description("Represents a dictionary of parameter's values accessed by names")]
        public Dictionary<String, String> TestParams { get; set; }
    }
}
