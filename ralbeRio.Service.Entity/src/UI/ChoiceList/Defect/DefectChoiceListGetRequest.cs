/*
 * Request DTO for reading a project's defect choice lists.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.ChoiceList.Defect
{
    /// <summary>
    /// Empty body: the data comes from ChoiceListGetRequestBase, and this class sets only the bugs
    /// route and the Defect entity code.
    /// </summary>
    [DataContract]
    [Api(Description = "Choice list service")]
    [Route("/ui/projects/{ProjectId}/bugs/choicelist", "GET", Summary = "Returns choice lists")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectChoiceListGetRequest : ChoiceListGetRequestBase
    {
    }
}
