/*
 * Describes the GET call for the list manager listing configuration. It adds nothing to
 * ListingConfigRequestBase beyond its own route and entity code tag.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Config.ListManager
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/listmanager/listing/config", "GET",
       Summary = @"Returns a list of configurations")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.ListManager)]
    public class ListManagerConfigGetRequest : ListingConfigRequestBase
    {

    }
}
