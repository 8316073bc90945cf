namespace ralbeRio.Service.Entity.UI.LinkedItem.ProjectTask
{
    #region

    using System;
    using System.Runtime.Serialization;
    using ZALNETIA.Common.Constants;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ServiceStack.ServiceHost;

    #endregion

    /// <summary>
    /// Defines the <see cref="ProjectTaskLinkedItemPostRequest" />.
    /// </summary>
    [Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/{Id}/linkeditems", "POST", Summary = "Creates a new link", Notes = "The project with the specified ID must exist. The " +
            "project task with the specified ID must exist. The authenticating user must have the " +
            "Update privilege for the ProjectTasks to which the link will be added")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    [DataContract]
    public class ProjectTaskLinkedItemPostRequest : IRequestDto, ISequentialDto, IEntityIdSpecificDto<Int32>, IReturn<LinkedItemResponse>, IProjectSpecificDto
    {
        /// <summary>
        /// Gets or sets the entity code of the item to which the link belongs.
        /// </summary>
        [DataMember(Name = "LinkedEntityCode")]
        [System.ComponentModel.Description("The type of the item (Defect, Release and so on), to which the link belongs")]
        public String LinkedEntityCode { get; set; }

        /// <summary>
        /// Gets or sets the entity id of the item to which the link belongs.
        /// </summary>
        [DataMember(Name = "LinkedEntityId")]
        [System.ComponentModel.Description("The identifier of the entity (item), to which the link belongs")]
        public Int32 LinkedEntityId { get; set; }

        /// <summary>
        /// Gets or sets the id of the project to which the project's Task belongs
        /// </summary>
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the project task belongs", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public Int32 ProjectId { get; set; }

        /// <summary>
        /// Gets or sets the id of the project's Task to which the link belongs.
        /// </summary>
        [ApiMember(Name = "Id", Description = "The ID of the project task whose links you want to get", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "Id", IsRequired = true)]
        public Int32 Id { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this is sequential request
        /// </summary>
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        [DataMember(Name = "IsSequentialRequest")]
        public Boolean IsSequentialRequest { get; set; }

        /// <summary>
        /// Gets or sets type of the link.
        /// </summary>
        [DataMember(Name = "LinkType")]
        public String LinkType { get; set; }
    }
}
