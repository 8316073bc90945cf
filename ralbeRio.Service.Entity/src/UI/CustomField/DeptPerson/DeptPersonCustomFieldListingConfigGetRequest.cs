/*
 * Declares the parameterless GET request for the person custom-field listing configuration, typed
 * to return ListingConfigResponse.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Config;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.DeptPerson {
    /// <summary>
    /// Built from the request interfaces directly rather than the listing-config base class, and
    /// its route carries no project ID.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/persons/customfields/listing/config", "GET",
        Summary = "Returns config for listing")]
    [EntityCodeSpecificRequest(EntityCode.Person)]
    public class DeptPersonCustomFieldListingConfigGetRequest :
        IRequestDto,
        IReturn<ListingConfigResponse> {
    }
}
