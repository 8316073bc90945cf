/*
 * Declares the GET request for the list of project task custom fields within one project, built on
 * the collection request base.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Field.Edit;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.ProjectTask {
    /// <summary>
    /// Shares its path with the task POST request, so only the verb selects this one.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/customfields", "GET",
        Summary = "Returns the list of custom fields")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskCustomFieldGetRequest : CustomFieldRequestCollectionBase {
    }
}
