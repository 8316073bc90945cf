namespace ralbeRio.Service.Entity.UI.ChoiceList.Requirement;

using System.Runtime.Serialization;

using ServiceStack.ServiceHost;
using Common.Attributes;

using ZALNETIA.Common.Constants;

/// <inheritdoc cref="ChoiceListGetRequestBase" />
/// <summary>
/// A request to read choice lists
/// </summary>
[Route("/ui/projects/{ProjectId}/functionalspecs/choicelist", "GET", Summary = "Returns choice lists")]
[DataContract]
[Api(Description = "Choice list service")]
[EntityCodeSpecificRequest(EntityCode.Requirement)]
public class RequirementChoiceListGetRequest : ChoiceListGetRequestBase
{
}
