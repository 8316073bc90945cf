/*
 * Declares the PATCH request that updates a project plan custom field, adding the owning project
 * ID to what the patch base class supplies.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Field.Edit;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.ProjectPlan {
    /// <summary>
    /// IProjectSpecificDto marks it as tied to one project; the person and project patch requests
    /// lack this because their routes have no project segment.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/projectplans/customfields/{Id}", "PATCH",
        Summary = "Update custom field")]
    [EntityCodeSpecificRequest(EntityCode.ProjectPlans)]
    public class ProjectPlanCustomFieldPatchRequest : CustomFieldPatchRequestBase, IProjectSpecificDto {
        /// <summary>
        /// Required value bound from the {ProjectId} path segment; as an int it stays 0 if never
        /// bound, and IProjectSpecificDto exposes it through that interface.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true), ApiMember(Name = "ProjectId",
            Description = "The ID of the project to which the custom field belongs", ParameterType = "path",
            IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
