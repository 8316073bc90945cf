/*
 * Declares the GET request for the list custom field editor's configuration, routed per project
 * with no list manager segment. It declares no members, so every value it binds comes from
 * CustomFieldEditorConfigGetRequestBase.
 */
namespace ralbeRio.Service.Entity.UI.ListCustomField
{
    using System.Runtime.Serialization;
    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.UI.CustomField;
    using ZALNETIA.Common.Constants;
    using ServiceStack.ServiceHost;
    using ralbeRio.Service.Entity.UI.Config;
    using System.ComponentModel;

    [DataContract]
    [Api(Description = "List Custom field service")]
    [Route(
        "/ui/projects/{ProjectId}/listmanager/customfields/editor/config", "GET",
        Summary = "Returns config for editor")]
    [EntityCodeSpecificRequest(EntityCode.ListManager)]
    public class ListCustomFieldEditorConfigGetRequest : CustomFieldEditorConfigGetRequestBase
    {
    }
}
