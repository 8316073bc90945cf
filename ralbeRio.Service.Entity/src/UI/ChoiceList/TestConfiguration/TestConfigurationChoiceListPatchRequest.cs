namespace ralbeRio.Service.Entity.UI.ChoiceList.TestConfiguration;

using System.Runtime.Serialization;

using ServiceStack.ServiceHost;
using Common.Attributes;

using Common.Interfaces;

using ZALNETIA.Common.Constants;

/// <inheritdoc cref="ChoiceListPatchRequestBase" />
/// <summary>
/// A request to update choice lists
/// </summary>
[Route("/ui/projects/{ProjectId}/testconfigurations/choicelist", "PATCH", Summary = "Updates choice lists")]
[DataContract]
[Api(Description = "Choice list service")]
[EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
public class TestConfigurationChoiceListPatchRequest : ChoiceListPatchRequestBase, IProjectSpecificDto
{
  /// <summary>
  /// Project Id - must be included in the path of the URL
  /// </summary>
  [DataMember(Name = nameof(ProjectId), IsRequired = true)]
  [ApiMember(Name = nameof(ProjectId), Description = "Id of the project", ParameterType = "path", IsRequired = true)]
  public int ProjectId { get; set; }
}
