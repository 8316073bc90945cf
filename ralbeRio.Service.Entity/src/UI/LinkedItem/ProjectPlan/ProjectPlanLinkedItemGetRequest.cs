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
    /// Defines the <see cref="ProjectPlanLinkedItemGetRequest" />.
    /// </summary>
    [Api(Description = "LinkedItem service")]
    [Route(
        "/ui/projects/{ProjectId}/projectplans/{Id}/linkeditems", 
        "GET", 
        Summary = "Returns the list of links of the specified project plan", 
        Notes = "The project with the specified ID must exist. The project plan with the specified ID must exist. The authenticating user must have the Read privilege for the ProjectPlans that contains the link.")]
    [EntityCodeSpecificRequest(EntityCode.ProjectPlans)]
    [DataContract]
    public class ProjectPlanLinkedItemGetRequest : IRequestDto, IEntityIdSpecificDto<Int32>, IReturn<ResponseLinkedItemCollection>, IProjectSpecificDto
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
        /// Gets or sets the start index of the links to retrieve. Use in conjunction with Limit to paginate the results. The first link is index 0
        /// </summary>
        [ApiMember(Name = "Offset", Description = "The number of links to skip before counting the links to return", ParameterType = "query")]
        [DataMember(Name = "Offset")]
        public Nullable<Int32> Offset { get; set; }

        /// <summary>
        /// Gets or sets the maximum number of links to retrieve. Use in conjunction with Offset to paginate the results
        /// </summary>
        [ApiMember(Name = "Limit", Description = "The maximum number of links to return", ParameterType = "query")]
        [DataMember(Name = "Limit")]
        public Nullable<Int32> Limit { get; set; }

        /// <summary>
        /// Gets or sets the Filter descrption
        /// </summary>
        [ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        [DataMember(Name = "Filter")]
        public String Filter { get; set; }
    }
}
