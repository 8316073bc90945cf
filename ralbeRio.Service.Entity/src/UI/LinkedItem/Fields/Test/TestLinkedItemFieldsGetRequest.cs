/*
 * Maps GET /ui/projects/{ProjectId}/tests/linkeditems/fields onto the shared field request and
 * tags it with EntityCode.Test. ProjectId and LinkedEntityCode come from the base class, since
 * this type adds nothing.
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
    [Route("/ui/projects/{ProjectId}/tests/linkeditems/fields", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestLinkedItemFieldsGetRequest : LinkedItemsFieldsBaseGetRequest
    {
        // Left empty intentionally
    }
}
