namespace ralbeRio.Service.Entity.UI.LinkedItem.ProjectPlan
{
    #region

    using System;
    using System.Runtime.Serialization;

    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Interfaces;

    using ZALNETIA.Common.Constants;
    using ralbeRio.Service.Entity.Common.Attributes;

    using ServiceStack.ServiceHost;

    #endregion

    /// <summary>
    /// Defines the <see cref="ProjectPlanToBeLinkedGetRequest" />.
    /// </summary>
    [Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/projectplans/tobelinked/combobox", "GET", Summary = "Returns the list of available entities to be linked to project's plans", Notes = "The project with the specified ID must exist.")]
    [EntityCodeSpecificRequest(EntityCode.ProjectPlans)]
    [DataContract]
    public class ProjectPlanToBeLinkedGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        /// <summary>
        /// Gets or sets the id of the project, to which the Plan belongs
        /// </summary>
        [ApiMember(Name = "ProjectId", Description = "The ID of the project, to which the project's plans belongs", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public Int32 ProjectId { get; set; }

        /// <summary>
        /// Gets or sets Filter
        /// </summary>
        [ApiMember(Name = "Filter", Description = "The filter expression to apply to the returned list", ParameterType = "query")]
        [DataMember(Name = "Filter")]
        public String Filter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to show inactive records in the combobox or not
        /// </summary>
        [ApiMember(Name = "ShowInactive", Description = "Specifies whether the project's plans is enabled (active)", ParameterType = "query")]
        [DataMember(Name = "ShowInactive")]
        public Boolean ShowInactive { get; set; }
    }
}
