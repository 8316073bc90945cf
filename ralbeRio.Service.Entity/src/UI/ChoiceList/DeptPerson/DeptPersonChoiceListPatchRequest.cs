/*
 * Request DTO for updating person choice lists through PATCH.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.ChoiceList.DeptPerson
{
    /// <summary>
    /// Route has no {ProjectId}, so, unlike the contact and defect patches, no ProjectId is
    /// declared.
    /// </summary>
    [DataContract]
    [Api(Description = "Choice list service")]
    [Route("/ui/persons/choicelist", "PATCH", Summary = "Updates choice lists")]
    [EntityCodeSpecificRequest(EntityCode.Person)]
    public class DeptPersonChoiceListPatchRequest : ChoiceListPatchRequestBase
    {
    }
}
