/*
 * Maps PUT on the testhosts linkeditems/fields route onto the shared update request and tags it
 * with EntityCode.TestHost. Every bound value, including the Fields list, lives in the base class.
 */
using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using ZALNETIA.Common.Constants;

using ralbeRio.Service.Entity.Common.Attributes;

using ralbeRio.Service.Entity.UI.LinkedItem.Fields;

namespace ralbeRio.Service.Entity.UI.LinkedItem.Fields.TestHost
{
    [DataContract]
    [Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/testhosts/linkeditems/fields", "PUT")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]
    public class TestHostLinkedItemFieldsPutRequest : LinkedItemsFieldsBasePutRequest
    {
        // Left empty intentionally
    }
}
