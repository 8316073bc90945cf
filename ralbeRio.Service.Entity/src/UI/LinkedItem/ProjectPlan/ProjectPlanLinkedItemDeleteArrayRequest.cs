namespace ralbeRio.Service.Entity.UI.LinkedItem.ProjectPlan
{
    #region

    using System;
    using System.Runtime.Serialization;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ZALNETIA.Common.Constants;
    using ServiceStack.ServiceHost;

    #endregion

    /// <summary>
    /// Defines the <see cref="ProjectPlanLinkedItemDeleteArrayRequest" />.
    /// </summary>
    [Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/projectplans/{Id}/linkeditems/removebatch", "POST")]
    [EntityCodeSpecificRequest(EntityCode.ProjectPlans)]
    [DataContract]
    public class ProjectPlanLinkedItemDeleteArrayRequest : IRequestDto, IEntityIdSpecificDto<Int32>, IReturnVoid, ISequentialDto
    {
        /// <summary>
        /// Gets or sets the id of the project to which the project plan belongs.
        /// </summary>
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the project plan belongs", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public Int32 ProjectId { get; set; }

        /// <summary>
        /// Gets or sets the unique id of the project plan whose Links you want to get.
        /// </summary>
        [ApiMember(Name = "Id", Description = "The ID of the project plan whose links you want to get", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "Id", IsRequired = true)]
        public Int32 Id { get; set; }

        /// <summary>
        /// Gets or sets the id of the link entity
        /// </summary>
        [DataMember(Name = "LinkIds", IsRequired = true)]
        public int[] LinkIds { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this is sequential request
        /// </summary>
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        [DataMember(Name = "IsSequentialRequest")]
        public Boolean IsSequentialRequest { get; set; }
    }
}
