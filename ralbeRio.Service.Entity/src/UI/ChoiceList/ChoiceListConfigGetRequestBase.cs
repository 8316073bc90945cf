namespace ralbeRio.Service.Entity.UI.ChoiceList;

using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using Config;
using Common.Interfaces;


/// <inheritdoc cref="IRequestDto" />
/// <summary>
/// A request to get the specification for choice lists
/// </summary>
public class ChoiceListConfigGetRequestBase : IRequestDto,
                                        IProjectSpecificDto,
                                        IReturn<EditorConfigResponse>
{
  /// <summary>
  /// Project Id - must be included in the path of the URL
  /// </summary>
  [DataMember(Name = nameof(ProjectId), IsRequired = true)]
  [ApiMember(Name = nameof(ProjectId), Description = "Id of the project", ParameterType = "path", IsRequired = true)]
  public int ProjectId { get; set; }
}
