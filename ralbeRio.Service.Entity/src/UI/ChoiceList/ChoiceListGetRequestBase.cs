namespace ralbeRio.Service.Entity.UI.ChoiceList;

using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using Common.Interfaces;


/// <inheritdoc cref="IRequestDto" />
/// <summary>
/// A request to get choice lists for combo boxes
/// </summary>
public class ChoiceListGetRequestBase : IRequestDto,
                                        IProjectSpecificDto,
                                        IReturn<ChoiceListResponseCollection>
{
  /// <summary>
  /// Project Id - must be included in the path of the URL
  /// </summary>
  [DataMember(Name = nameof(ProjectId), IsRequired = true)]
  [ApiMember(Name = nameof(ProjectId), Description = "Id of the project", ParameterType = "path", IsRequired = true)]
  public int ProjectId { get; set; }
}
