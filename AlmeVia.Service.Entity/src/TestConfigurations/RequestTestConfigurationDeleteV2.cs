/*
 * Deletes one test configuration at the same path as the GET request, told apart only by the
 * DELETE verb; IReturnVoid means typed clients expect no response body.
 */
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestConfigurations
{
    [Route("/api/v2/projects/{ProjectId}/configurations/{Id}", "DELETE",
		Summary = "Deletes a test configuration",
		Notes = "The test configuration with the specified ID must exist. The authenticating user must have the <i>Delete</i> privilege for <i>Test Library</i>. ")]
    [EntityCodeSpecificRequest(EntityCode.TestConfigurations)]
    public class RequestTestConfigurationDeleteV2 : RequestTestConfigurationByIdBase, IIdentifiableDto, IRequestDto, IReturnVoid
    {
    }
}
