/*
 * Declares the GET request for the defect custom-field listing configuration inside a project,
 * with every member it has inherited from the shared listing-config base.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Config;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.Defect {
    /// <summary>
    /// The EntityCode.Defect tag separates it from the plan and task listing-config requests that
    /// share the same base class.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/bugs/customfields/listing/config", "GET",
        Summary = "Returns config for listing")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectCustomFieldListingConfigGetRequest : CustomFieldListingConfigGetRequestBase {
    }
}
