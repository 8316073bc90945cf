/*
 * Maps GET on the testschedules linkeditems/fields route onto the shared field request and tags it
 * with EntityCode.TestSchedule. The path project ID and the optional query entity code are both
 * inherited.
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
    [Route("/ui/projects/{ProjectId}/testschedules/linkeditems/fields", "GET")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestScheduleLinkedItemFieldsGetRequest : LinkedItemsFieldsBaseGetRequest
    {
        // Left empty intentionally
    }
}
