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
    /// Defines the <see cref="ListLinkedItemDeleteArrayRequest" />.
    /// </summary>
    [Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/{Id}/linkeditems/removebatch", "POST")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    [DataContract]
    public class ListLinkedItemDeleteArrayRequest : IRequestDto, IEntityIdSpecificDto<Int32>, IListManagerIdDto, IReturnVoid, ISequentialDto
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
        /// Gets or sets the LinkIds.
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
