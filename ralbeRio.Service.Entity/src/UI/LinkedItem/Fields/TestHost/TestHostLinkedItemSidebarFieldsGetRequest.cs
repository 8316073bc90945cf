/*
 * Maps GET on the testhosts linkeditems/sidebarfields route onto the shared field request and tags
 * it with EntityCode.TestHost. It reads only the path project ID and the optional query entity
 * code.
 */
using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using ZALNETIA.Common.Constants;

using ralbeRio.Service.Entity.Common.Attributes;

using ralbeRio.Service.Entity.UI.LinkedItem.Fields;

namespace ralbeRio.Service.Entity.UI.LinkedItem.Fields.TestHost
{
    [DataContract]
    [Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/testhosts/linkeditems/sidebarfields", "GET")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]
    public class TestHostLinkedItemSidebarFieldsGetRequest : LinkedItemsFieldsBaseGetRequest
    {
        // Left empty intentionally
    }
}
