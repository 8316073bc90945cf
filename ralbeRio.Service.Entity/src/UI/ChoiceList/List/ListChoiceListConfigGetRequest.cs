namespace ralbeRio.Service.Entity.UI.ChoiceList.List;

using System.Runtime.Serialization;

using ServiceStack.ServiceHost;
using Common.Attributes;

using Common.Interfaces;

using ZALNETIA.Common.Constants;

/// <inheritdoc cref="ChoiceListConfigGetRequestBase" />
/// <summary>
/// A request to read specification for choice lists
/// </summary>
[Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/choicelist/config", "GET", Summary = "Returns config for choice lists")]
[DataContract]
[Api(Description = "Choice list service")]
[EntityCodeSpecificRequest(EntityCode.List)]
public class ListChoiceListConfigGetRequest : ChoiceListConfigGetRequestBase, IListManagerIdDto
{
  /// <summary>
  /// ListManagerId - must be included in the path of the URL
  /// </summary>
  [DataMember(Name = nameof(ListManagerId), IsRequired = true)]
  [ApiMember(Name = nameof(ListManagerId), Description = "ListManagerId", ParameterType = "path", IsRequired = true)]
  public int ListManagerId { get; set; }
}
