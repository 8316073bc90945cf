/*
 * Declares the GET request for the project task custom-field editor configuration within one
 * project, shaped by the editor-config base class.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Config;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.ProjectTask {
    /// <summary>
    /// The ProjectId placeholder is not declared here, so it can only bind to a member supplied by
    /// the base class.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/customfields/editor/config", "GET",
        Summary = "Returns config for editor")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskCustomFieldEditorConfigGetRequest : CustomFieldEditorConfigGetRequestBase {
    }
}
