/*
 * Request DTO for a GET on the testhosts linked-item fields route. It declares nothing of its own,
 * inheriting from LinkedItemsFieldsBaseGetRequest, and the attribute scopes it to
 * EntityCode.TestHost.
 */
namespace ralbeRio.Service.Entity.UI.LinkedItem.Fields.TestHost
{
    using System.Runtime.Serialization;

    using ZALNETIA.Common.Constants;

    using ralbeRio.Service.Entity.Common.Attributes;

    using ServiceStack.ServiceHost;

    [DataContract]
    [Api( Description = "LinkedItem service" )]
    [Route( "/ui/projects/{ProjectId}/testhosts/linkeditems/fields", "GET" )]
    [EntityCodeSpecificRequest( EntityCode.TestHost )]
    public class TestHostLinkedItemFieldsGetRequest : LinkedItemsFieldsBaseGetRequest
    {
    }
}
