/*
 * Declares the POST request that adds a person custom field, with all of its members inherited
 * from the post base class.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Field.Edit;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.DeptPerson {
    /// <summary>
    /// The route has no project segment, so no ProjectId is added here, unlike the plan, task and
    /// release post requests.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/persons/customfields", "POST",
        Summary = "Add custom field")]
    [EntityCodeSpecificRequest(EntityCode.Person)]
    public class DeptPersonCustomFieldPostRequest : CustomFieldPostRequestBase {
    }
}
