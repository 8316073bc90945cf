/*
 * A ServiceStack request filter attribute whose Execute has an empty body, so applying it leaves
 * the request and response untouched.
 */
using System;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Common.RequestFilters
{
    [Obsolete("Remove from swagger generator")]
    public class CheckAllowedProjectAttribute : ServiceStack.ServiceInterface.RequestFilterAttribute
    {
        public override void Execute(IHttpRequest req, IHttpResponse res, object requestDto)
        {
        }
    }
}
