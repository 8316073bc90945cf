/*
 * Maps GET on the testsets linkeditems/sidebarfields route onto the shared field request and tags
 * it with EntityCode.TestSet. Sidebar settings read the same inherited project ID and entity code
 * inputs.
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
    [Route("/ui/projects/{ProjectId}/testsets/linkeditems/sidebarfields", "GET")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetLinkedItemSidebarFieldsGetRequest : LinkedItemsFieldsBaseGetRequest
    {
        // Left empty intentionally
    }
}
