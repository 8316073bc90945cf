/*
 * Exposes the base editor-config request on the tests path with EntityCode.Test. The test-set
 * version differs only in path and entity code.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.CustomField.Test
{
    [Api("Custom field service")]
    [Route("/ui/projects/{ProjectId}/tests/customfields/editor/config", "GET", Summary = "Returns config for editor")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    [DataContract]
    public class TestCustomFieldEditorConfigGetRequest : CustomFieldEditorConfigGetRequestBase
    {
    }
}
