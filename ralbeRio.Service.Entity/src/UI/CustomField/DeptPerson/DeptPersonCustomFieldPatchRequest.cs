/*
 * Declares the PATCH request that updates a person custom field; the class declares nothing, so
 * all its members come from the patch base class.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Field.Edit;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.DeptPerson {
    /// <summary>
    /// Unlike the plan, task and release patch requests it adds no ProjectId, matching a route with
    /// no project segment.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/persons/customfields/{Id}", "PATCH",
        Summary = "Update custom field")]
    [EntityCodeSpecificRequest(EntityCode.Person)]
    public class DeptPersonCustomFieldPatchRequest : CustomFieldPatchRequestBase {
    }
}
