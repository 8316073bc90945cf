/*
 * Maps PUT on the tests linkeditems/sidebarfields route onto the shared update request, tagged
 * with EntityCode.Test. Sidebar settings are saved with the same project ID, entity code and
 * Fields list.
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
    [Route("/ui/projects/{ProjectId}/tests/linkeditems/sidebarfields", "PUT")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestLinkedItemSidebarFieldsPutRequest : LinkedItemsFieldsBasePutRequest
    {
        // Left empty intentionally
    }
}
