/*
 * Request DTO for fetching choice-list configuration for contacts within a project.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.ChoiceList.Contact
{
    /// <summary>
    /// Adds no members. This class only fixes the route and the Contact entity code on
    /// ChoiceListConfigGetRequestBase.
    /// </summary>
    [DataContract]
    [Api(Description = "Choice list service")]
    [Route("/ui/projects/{ProjectId}/contacts/choicelist/config", "GET", Summary = "Returns config for choice lists")]
    [EntityCodeSpecificRequest(EntityCode.Contact)]
    public class ContactChoiceListConfigGetRequest : ChoiceListConfigGetRequestBase
    {
    }
}
