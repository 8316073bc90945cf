/*
 * Request DTO for reading a project's contact choice lists.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.ChoiceList.Contact
{
    /// <summary>
    /// Empty body: all data comes from ChoiceListGetRequestBase, and this class sets only the route
    /// and the Contact entity code.
    /// </summary>
    [DataContract]
    [Api(Description = "Choice list service")]
    [Route("/ui/projects/{ProjectId}/contacts/choicelist", "GET", Summary = "Returns choice lists")]
    [EntityCodeSpecificRequest(EntityCode.Contact)]
    public class ContactChoiceListGetRequest : ChoiceListGetRequestBase
    {
    }
}
