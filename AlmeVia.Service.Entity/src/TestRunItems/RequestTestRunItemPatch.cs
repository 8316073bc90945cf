/*
 * Describes the PATCH request that updates one test run item; all its fields come from
 * SaveRunItemRequestBase, so it differs from RequestTestRunItemPut only by verb.
 */
using ServiceStack.ServiceHost;

using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestRunItems
{
    [Api("TestRunItem Service")]
    [Route("/api/v2/projects/{ProjectId}/testruns/{Id}/items/{ItemId}", "PATCH", Summary = "Updates the test run item", Notes = "The authenticating user must have the <i>Update</i> privilege for the <i>Test Library</i>.")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.Test)]
    public class RequestTestRunItemPatch : SaveRunItemRequestBase
    {
    }
}
