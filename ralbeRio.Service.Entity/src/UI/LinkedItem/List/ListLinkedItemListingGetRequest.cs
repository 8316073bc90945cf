namespace ralbeRio.Service.Entity.UI.LinkedItem.List
{
    using System;
    using System.Runtime.Serialization;

    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;

    using ZALNETIA.Common.Constants;

    using ServiceStack.ServiceHost;

    /// <summary>
    /// Defines the <see cref="ListLinkedItemListingGetRequest" />.
    /// </summary>
    [Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/{Id}/linkeditems/listing", "GET")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    [DataContract]
    public class ListLinkedItemListingGetRequest : LinkedItemsListingBaseGetRequest, IListManagerIdDto
    {
        /// <summary>
        /// Gets or sets ListManagerId
        /// </summary>
        [ApiMember(Name = "ListManagerId", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        public Int32 ListManagerId { get; set; }
    }
}
