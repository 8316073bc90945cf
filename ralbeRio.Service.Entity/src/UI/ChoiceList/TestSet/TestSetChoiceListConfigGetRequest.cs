namespace ralbeRio.Service.Entity.UI.ChoiceList.TestSet;

using System.Runtime.Serialization;

using ServiceStack.ServiceHost;
using Common.Attributes;

using ZALNETIA.Common.Constants;

/// <inheritdoc cref="ChoiceListConfigGetRequestBase" />
/// <summary>
/// A request to read specification for choice lists
/// </summary>
[Route("/ui/projects/{ProjectId}/testsets/choicelist/config", "GET", Summary = "Returns config for choice lists")]
[DataContract]
[Api(Description = "Choice list service")]
[EntityCodeSpecificRequest(EntityCode.TestSet)]
public class TestSetChoiceListConfigGetRequest : ChoiceListConfigGetRequestBase
{
}
