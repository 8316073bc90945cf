/*
 * Declares the DELETE request for a project plan custom field, addressed in the path by both
 * project ID and field ID.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Field.Edit;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.ProjectPlan {
    /// <summary>
    /// Declares no members, so the {ProjectId} and {Id} placeholders can only bind to what the
    /// delete base class provides.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/projectplans/customfields/{Id}", "DELETE",
        Summary = "Delete custom field")]
    [EntityCodeSpecificRequest(EntityCode.ProjectPlans)]
    public class ProjectPlanCustomFieldDeleteRequest : CustomFieldDeleteRequestBase {
    }
}
