/*
 * GET request for a single test: it inherits ProjectId and Id from RequestTestByIdBase, binds them
 * from the v2 path, is tagged with the Test entity code, and is typed to return
 * ResponseTestSingle.
 */
using AlmeVia.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Tests.V2
{
    [Route("/api/v2/projects/{ProjectId}/tests/{Id}", "GET",
        Summary = "Returns a test by its ID",
        Notes = "The test with the specified ID must exist. The authenticating user must have the <i>Read</i> privilege for <i>Test Library</i>.")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class RequestTestByIdV2 : RequestTestByIdBase, IReturn<ResponseTestSingle>, IIdentifiableDto, IRequestDto
    {
    }
}
