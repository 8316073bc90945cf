/*
 * Declares the GET request for the full list of person custom fields, with no parameters and a
 * CustomFieldResponseCollection reply.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Field.Edit;
using ralbeRio.Service.Entity.UI.Field.Edit.Workflow;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.DeptPerson {
    /// <summary>
    /// Shares its path with the person POST request, so the verb decides which applies; with no
    /// members, nothing in the request can narrow the list.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/persons/customfields", "GET",
        Summary = "Returns the list of custom fields")]
    [EntityCodeSpecificRequest(EntityCode.Person)]
    public class DeptPersonCustomFieldGetRequest :
        IRequestDto,
        IReturn<CustomFieldResponseCollection> {
    }
}
