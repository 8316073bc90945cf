/*
 * Maps GET on the testsets linkeditems/fields route onto the shared field request and tags it with
 * EntityCode.TestSet. The path project ID and the optional query entity code are inherited.
 */
using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using ZALNETIA.Common.Constants;

using ralbeRio.Service.Entity.Common.Attributes;

using ralbeRio.Service.Entity.UI.LinkedItem.Fields;

namespace ralbeRio.Service.Entity.UI.LinkedItem.Fields.TestSet
{
    [DataContract]
    [Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/testsets/linkeditems/fields", "GET")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetLinkedItemFieldsGetRequest : LinkedItemsFieldsBaseGetRequest
    {
        // Left empty intentionally
    }
}
