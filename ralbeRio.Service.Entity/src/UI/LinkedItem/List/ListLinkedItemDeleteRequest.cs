namespace ralbeRio.Service.Entity.UI.LinkedItem.List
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
    /// Defines the <see cref="ListLinkedItemDeleteRequest" />.
    /// </summary>
    [Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/{Id}/linkeditems/{LinkId}", "DELETE", Summary = "Deletes the link by Id", Notes = "The project with the specified ID must exist. The " +
            "list with the specified ID must exist. The authenticating user must have the " +
            "Update privilege for the lists to which the link will be added")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    [DataContract]
    public class ListLinkedItemDeleteRequest : IRequestDto, IEntityIdSpecificDto<Int32>, IListManagerIdDto, IReturnVoid, ISequentialDto
    {
        /// <summary>
        /// Gets or sets ProjectId
        /// </summary>
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the list belongs", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public Int32 ProjectId { get; set; }

        /// <summary>
        /// Gets or sets ListManagerId
        /// </summary>
        [ApiMember(Name = "ListManagerId", Description = "The ID of the list manager", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        public Int32 ListManagerId { get; set; }

        /// <summary>
        /// Gets or sets the unique id of the List whose Links you want to get.
        /// </summary>
        [ApiMember(Name = "Id", Description = "The ID of the list whose links you want to get", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "Id", IsRequired = true)]
        public Int32 Id { get; set; }

        /// <summary>
        /// Gets or sets the id of the link entity
        /// </summary>
        [ApiMember(Name = "LinkId", Description = "The ID of the link to delete", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "LinkId", IsRequired = true)]
        public Int32 LinkId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this is sequential request
        /// </summary>
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        [DataMember(Name = "IsSequentialRequest")]
        public Boolean IsSequentialRequest { get; set; }
    }
}
