/*
 * GET request for the listing configuration of the custom fields within one list manager. It
 * inherits its other bound values from CustomFieldListingConfigGetRequestBase and adds only
 * ListManagerId, which fills the {ListManagerId} route segment and satisfies IListManagerIdDto.
 */
namespace ralbeRio.Service.Entity.UI.ListCustomField
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ralbeRio.Service.Entity.UI.CustomField;
    using ZALNETIA.Common.Constants;
    using ServiceStack.ServiceHost;

    [DataContract]
    [Api(Description = "List Custom field service")]
    [Route(
        "/ui/projects/{ProjectId}/listmanager/{ListManagerId}/customfields/listing/config", "GET",
        Summary = "Returns config for listing")]
    [EntityCodeSpecificRequest(EntityCode.ListManager)]
    public class ListCustomFieldListingConfigGetRequest : CustomFieldListingConfigGetRequestBase, IListManagerIdDto
    {
        /// <summary>
        /// The property has to keep the route placeholder's name for ServiceStack to fill it from
        /// the path.
        /// </summary>
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(
            Name = "ListManagerId",
            Description = "ListManager Id",
            ParameterType = "path",
            IsRequired = true)]
        public int ListManagerId { get; set; }
    }
}
