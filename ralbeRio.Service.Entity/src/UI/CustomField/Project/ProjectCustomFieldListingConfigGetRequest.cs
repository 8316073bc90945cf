/*
 * Declares the parameterless GET request for the project custom-field listing configuration, typed
 * to return ListingConfigResponse.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Config;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.Project {
    /// <summary>
    /// Mirrors the person listing-config request; only the route and the EntityCode.Project tag
    /// differ.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/customfields/listing/config", "GET",
        Summary = "Returns config for listing")]
    [EntityCodeSpecificRequest(EntityCode.Project)]
    public class ProjectCustomFieldListingConfigGetRequest :
        IRequestDto,
        IReturn<ListingConfigResponse> {
    }
}
