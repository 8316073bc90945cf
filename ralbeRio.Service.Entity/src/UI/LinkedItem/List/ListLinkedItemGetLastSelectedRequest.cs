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
    /// Defines the <see cref="ListLinkedItemGetLastSelectedRequest" />.
    /// </summary>
    [Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/lastselectedlinkeditem", "GET")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    [DataContract]
    public class ListLinkedItemGetLastSelectedRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto, IReturn<LastSelectedLinkedItemResponse>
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
        [ApiMember(Name = "ListManagerId", Description = "The ID of the list manager entity", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        public Int32 ListManagerId { get; set; }
    }
}
