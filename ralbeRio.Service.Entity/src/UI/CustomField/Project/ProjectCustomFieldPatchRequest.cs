/*
 * Declares the PATCH request that updates a project-level custom field, with all its members
 * inherited from the patch base class.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Field.Edit;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.Project {
    /// <summary>
    /// Adds no ProjectId, because its route has no project segment and fields are addressed by ID
    /// alone.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/customfields/{Id}", "PATCH",
        Summary = "Update custom field")]
    [EntityCodeSpecificRequest(EntityCode.Project)]
    public class ProjectCustomFieldPatchRequest : CustomFieldPatchRequestBase {
    }
}
