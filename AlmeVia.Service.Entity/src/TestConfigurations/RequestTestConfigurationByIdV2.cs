/*
 * Fetches one test configuration: the route binds the {ProjectId} and {Id} path segments to the
 * inherited properties, and IReturn tells typed clients to expect a
 * ResponseTestConfigurationSingle. The class adds no fields of its own.
 */
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestConfigurations
{
    [Route("/api/v2/projects/{ProjectId}/configurations/{Id}", "GET",
		Summary = "Returns a test configuration by its ID",
		Notes = "The test configuration with the specified ID must exist. The authenticating user must have the <i>Read</i> privilege for <i>Test Library</i>.")]
    [EntityCodeSpecificRequest(EntityCode.TestConfigurations)]
    public class RequestTestConfigurationByIdV2 : RequestTestConfigurationByIdBase, IIdentifiableDto, IRequestDto, IReturn<ResponseTestConfigurationSingle>
    {
    }
}
