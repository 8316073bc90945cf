/*
 * Maps PUT on the testsets linkeditems/fields route onto the shared update request and tags it
 * with EntityCode.TestSet. The project ID, entity code and Fields list bind to base-class
 * properties.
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
    [Route("/ui/projects/{ProjectId}/testsets/linkeditems/fields", "PUT")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetLinkedItemFieldsPutRequest : LinkedItemsFieldsBasePutRequest
    {
        // Left empty intentionally
    }
}
