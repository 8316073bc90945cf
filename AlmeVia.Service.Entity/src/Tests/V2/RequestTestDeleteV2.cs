/*
 * DELETE counterpart of the test-by-id request: same v2 path and inherited ProjectId and Id,
 * tagged with the Test entity code, but typed IReturnVoid so the operation declares no response
 * body.
 */
using AlmeVia.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Tests.V2
{
    [Route("/api/v2/projects/{ProjectId}/tests/{Id}", "DELETE",
        Summary = "Deletes a test",
        Notes = "The test with the specified ID must exist. The authenticating user must have the <i>Delete</i> privilege for <i>Test Library</i>. ")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class RequestTestDeleteV2 : RequestTestByIdBase, IReturnVoid, IIdentifiableDto, IRequestDto
    {
    }
}
