namespace ralbeRio.Service.Entity.UI.ChoiceList.TestHost;

using System.Runtime.Serialization;

using ServiceStack.ServiceHost;
using Common.Attributes;

using ZALNETIA.Common.Constants;

/// <inheritdoc cref="ChoiceListGetRequestBase" />
/// <summary>
/// A request to read choice lists
/// </summary>
[Route("/ui/projects/{ProjectId}/testhosts/choicelist", "GET", Summary = "Returns choice lists")]
[DataContract]
[Api(Description = "Choice list service")]
[EntityCodeSpecificRequest(EntityCode.TestHost)]
public class TestHostChoiceListGetRequest : ChoiceListGetRequestBase
{
}
