/*
 * Declares the GET request for the project plan custom-field listing configuration within a
 * project, with its shape taken from the listing-config base class.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Config;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.ProjectPlan {
    /// <summary>
    /// Declares nothing itself, so the ProjectId placeholder in its route can only bind to what the
    /// base class provides.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/projectplans/customfields/listing/config", "GET",
        Summary = "Returns config for listing")]
    [EntityCodeSpecificRequest(EntityCode.ProjectPlans)]
    public class ProjectPlanCustomFieldListingConfigGetRequest : CustomFieldListingConfigGetRequestBase {
    }
}
