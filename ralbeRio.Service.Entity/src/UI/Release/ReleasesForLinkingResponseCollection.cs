/*
 * Collection response that fixes ElementsForLinkingResponseCollectionBase to
 * ReleasesForLinkingResponse elements and adds no members of its own.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Release
{
    [DataContract]
    [Api]
    public class ReleasesForLinkingResponseCollection : ElementsForLinkingResponseCollectionBase<ReleasesForLinkingResponse>
    {
    }
}
