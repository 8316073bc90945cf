/*
 * Maps GET on the testschedules linkeditems/sidebarfields route onto the shared field request and
 * tags it with EntityCode.TestSchedule. Sidebar settings read the same inherited project ID and
 * entity code.
 */
using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using ZALNETIA.Common.Constants;

using ralbeRio.Service.Entity.Common.Attributes;

using ralbeRio.Service.Entity.UI.LinkedItem.Fields;

namespace ralbeRio.Service.Entity.UI.LinkedItem.Fields.TestSchedule
{
    [DataContract]
    [Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/testschedules/linkeditems/sidebarfields", "GET")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestScheduleLinkedItemSidebarFieldsGetRequest : LinkedItemsFieldsBaseGetRequest
    {
        // Left empty intentionally
    }
}
