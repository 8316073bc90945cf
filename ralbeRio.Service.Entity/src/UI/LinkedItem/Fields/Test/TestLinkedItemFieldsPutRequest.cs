/*
 * Maps PUT on the tests linkeditems/fields route onto the shared field update request, tagged with
 * EntityCode.Test. The project ID, entity code and Fields list all bind to base-class properties.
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
    [Route("/ui/projects/{ProjectId}/tests/linkeditems/fields", "PUT")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestLinkedItemFieldsPutRequest : LinkedItemsFieldsBasePutRequest
    {
        // Left empty intentionally
    }
}
