/*
 * Binds the base delete request to the tests path under DELETE with EntityCode.Test. The get-by-id
 * and patch requests share this path under GET and PATCH.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.CustomField.Test
{
    [Api("Custom field service")]
    [Route("/ui/projects/{ProjectId}/tests/customfields/{Id}", "DELETE", Summary = "Delete custom field")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    [DataContract]
    public class TestCustomFieldDeleteRequest : CustomFieldDeleteRequestBase
    {

    }
}
