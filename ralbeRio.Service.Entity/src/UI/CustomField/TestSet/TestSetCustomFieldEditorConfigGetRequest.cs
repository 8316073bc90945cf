/*
 * Exposes the base editor-config request on the testsets path with EntityCode.TestSet. Apart from
 * path and entity code, it matches the test version.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.CustomField.TestSet
{
    [Api("Custom field service")]
    [Route("/ui/projects/{ProjectId}/testsets/customfields/editor/config", "GET", Summary = "Returns config for editor")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    [DataContract]
    public class TestSetCustomFieldEditorConfigGetRequest : CustomFieldEditorConfigGetRequestBase
    {
    }
}
