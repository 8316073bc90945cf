namespace ralbeRio.Service.Entity.UI.ChoiceList.List;

using System.Runtime.Serialization;

using ServiceStack.ServiceHost;
using Common.Attributes;

using Common.Interfaces;

using ZALNETIA.Common.Constants;

/// <inheritdoc cref="ChoiceListGetRequestBase" />
/// <summary>
/// A request to read choice lists
/// </summary>
[Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/choicelist", "GET", Summary = "Returns choice lists")]
[DataContract]
[Api(Description = "Choice list service")]
[EntityCodeSpecificRequest(EntityCode.List)]
public class ListChoiceListGetRequest : ChoiceListGetRequestBase, IListManagerIdDto
{
  /// <summary>
  /// ListManagerId - must be included in the path of the URL
  /// </summary>
  [DataMember(Name = nameof(ListManagerId), IsRequired = true)]
  [ApiMember(Name = nameof(ListManagerId), Description = "ListManagerId", ParameterType = "path", IsRequired = true)]
  public int ListManagerId { get; set; }
}
