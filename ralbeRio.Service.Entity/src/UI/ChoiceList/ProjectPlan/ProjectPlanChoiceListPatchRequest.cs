namespace ralbeRio.Service.Entity.UI.ChoiceList.ProjectPlan;

using System.Runtime.Serialization;

using ServiceStack.ServiceHost;
using Common.Attributes;

using Common.Interfaces;

using ZALNETIA.Common.Constants;

/// <inheritdoc cref="ChoiceListPatchRequestBase" />
/// <summary>
/// A request to update choice lists
/// </summary>
[Route("/ui/projects/{ProjectId}/projectplans/choicelist", "PATCH", Summary = "Updates choice lists")]
[DataContract]
[Api(Description = "Choice list service")]
[EntityCodeSpecificRequest(EntityCode.ProjectPlans)]
public class ProjectPlanChoiceListPatchRequest : ChoiceListPatchRequestBase, IProjectSpecificDto
{
  /// <summary>
  /// Project Id - must be included in the path of the URL
  /// </summary>
  [DataMember(Name = nameof(ProjectId), IsRequired = true)]
  [ApiMember(Name = nameof(ProjectId), Description = "Id of the project", ParameterType = "path", IsRequired = true)]
  public int ProjectId { get; set; }
}
