/*
 * Maps GET on the tests linkeditems/sidebarfields route onto the shared field request, tagged with
 * EntityCode.Test. Sidebar settings therefore use the same project ID and entity code inputs as
 * the grid fields.
 */
using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using ZALNETIA.Common.Constants;

using ralbeRio.Service.Entity.Common.Attributes;

using ralbeRio.Service.Entity.UI.LinkedItem.Fields;

namespace ralbeRio.Service.Entity.UI.LinkedItem.Fields.Test
{
    [DataContract]
    [Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/tests/linkeditems/sidebarfields", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestLinkedItemSidebarFieldsGetRequest : LinkedItemsFieldsBaseGetRequest
    {
        // Left empty intentionally
    }
}
