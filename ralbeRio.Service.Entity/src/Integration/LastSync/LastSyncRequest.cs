/*
 * GET request for /integration/lastsync with no members. The synchronization it reports on is not
 * chosen by any value the caller sends, and the reply is LastSyncResponse.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.LastSync
{
    [DataContract]
    [Route("/integration/lastsync", HttpMethods.Get,
        Summary = "Returns the last synchronized item time for the current Department synchronization",
        Notes = "The authenticating user must have the Read privilege for the current synchronization instance")]
    [Api]
    public class LastSyncRequest : IRequestDto, IReturn<LastSyncResponse>
    {
    }
}
