/*
 * Declares the GET request for the full list of project-level custom fields, carrying no
 * parameters and returning CustomFieldResponseCollection.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Field.Edit;
using ralbeRio.Service.Entity.UI.Field.Edit.Workflow;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.Project {
    /// <summary>
    /// Shares its path with the project POST request, so only the verb selects this one; with no
    /// members, nothing filters the list.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/customfields", "GET",
        Summary = "Returns the list of custom fields")]
    [EntityCodeSpecificRequest(EntityCode.Project)]
    public class ProjectCustomFieldGetRequest :
        IRequestDto,
        IReturn<CustomFieldResponseCollection> {
    }
}
