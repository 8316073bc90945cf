/*
 * Maps PUT on the testschedules linkeditems/fields route onto the shared update request and tags
 * it with EntityCode.TestSchedule. The project ID, entity code and Fields list all bind to
 * base-class properties.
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
    [Route("/ui/projects/{ProjectId}/testschedules/linkeditems/fields", "PUT")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestScheduleLinkedItemFieldsPutRequest : LinkedItemsFieldsBasePutRequest
    {
        // Left empty intentionally
    }
}
