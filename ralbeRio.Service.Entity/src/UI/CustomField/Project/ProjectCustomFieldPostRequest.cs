/*
 * Declares the POST request that adds a project-level custom field, with all its members inherited
 * from the post base class.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Field.Edit;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.Project {
    /// <summary>
    /// The route has no ProjectId segment, so unlike the plan and task post requests it declares
    /// nothing of its own.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/customfields", "POST",
        Summary = "Add custom field")]
    [EntityCodeSpecificRequest(EntityCode.Project)]
    public class ProjectCustomFieldPostRequest : CustomFieldPostRequestBase {
    }
}
