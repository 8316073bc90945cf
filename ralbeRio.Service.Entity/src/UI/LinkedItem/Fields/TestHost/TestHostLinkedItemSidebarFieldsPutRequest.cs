/*
 * Maps PUT on the testhosts linkeditems/sidebarfields route onto the shared update request and
 * tags it with EntityCode.TestHost. The project ID, entity code and Fields all bind to base-class
 * properties.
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
    [Route("/ui/projects/{ProjectId}/testhosts/linkeditems/sidebarfields", "PUT")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]
    public class TestHostLinkedItemSidebarFieldsPutRequest : LinkedItemsFieldsBasePutRequest
    {
        // Left empty intentionally
    }
}
