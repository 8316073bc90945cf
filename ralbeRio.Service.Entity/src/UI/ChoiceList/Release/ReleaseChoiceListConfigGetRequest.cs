namespace ralbeRio.Service.Entity.UI.ChoiceList.Release;

using System.Runtime.Serialization;

using ServiceStack.ServiceHost;
using Common.Attributes;

using ZALNETIA.Common.Constants;

/// <inheritdoc cref="ChoiceListConfigGetRequestBase" />
/// <summary>
/// A request to read specification for choice lists
/// </summary>
[Route("/ui/projects/{ProjectId}/releases/choicelist/config", "GET", Summary = "Returns config for choice lists")]
[DataContract]
[Api(Description = "Choice list service")]
[EntityCodeSpecificRequest(EntityCode.Release)]
public class ReleaseChoiceListConfigGetRequest : ChoiceListConfigGetRequestBase
{
}
