/*
 * Maps PUT on the testsets linkeditems/sidebarfields route onto the shared update request and tags
 * it with EntityCode.TestSet. Sidebar settings are saved through the inherited project ID, entity
 * code and Fields list.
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
    [Route("/ui/projects/{ProjectId}/testsets/linkeditems/sidebarfields", "PUT")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetLinkedItemSidebarFieldsPutRequest : LinkedItemsFieldsBasePutRequest
    {
        // Left empty intentionally
    }
}
