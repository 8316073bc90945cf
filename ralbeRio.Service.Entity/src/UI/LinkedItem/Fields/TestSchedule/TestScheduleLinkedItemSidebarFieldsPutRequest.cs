/*
 * Maps PUT on the testschedules linkeditems/sidebarfields route onto the shared update request and
 * tags it with EntityCode.TestSchedule. Sidebar settings are saved through the inherited project
 * ID, entity code and Fields list.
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
    [Route("/ui/projects/{ProjectId}/testschedules/linkeditems/sidebarfields", "PUT")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestScheduleLinkedItemSidebarFieldsPutRequest : LinkedItemsFieldsBasePutRequest
    {
        // Left empty intentionally
    }
}
