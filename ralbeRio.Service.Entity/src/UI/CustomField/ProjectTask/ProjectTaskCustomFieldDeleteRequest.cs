/*
 * Declares the DELETE request for a project task custom field, addressed by project ID and field
 * ID in the path.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Field.Edit;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.ProjectTask {
    /// <summary>
    /// Declares no members, so both route placeholders can only bind to what the delete base class
    /// provides.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/customfields/{Id}", "DELETE",
        Summary = "Delete custom field")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskCustomFieldDeleteRequest : CustomFieldDeleteRequestBase {
    }
}
