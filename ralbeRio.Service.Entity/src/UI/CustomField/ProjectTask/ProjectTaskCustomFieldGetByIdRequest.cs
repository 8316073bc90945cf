/*
 * Declares the GET request for one project task custom field, addressed by project ID and field ID
 * in the path.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.ProjectTask {
    /// <summary>
    /// All members are inherited from the get-by-ID base class; the EntityCode.ProjectTask tag
    /// marks the entity.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/customfields/{Id}", "GET",
        Summary = "Get custom field")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskCustomFieldGetByIdRequest : CustomFieldGetByIdRequestBase {
    }
}
