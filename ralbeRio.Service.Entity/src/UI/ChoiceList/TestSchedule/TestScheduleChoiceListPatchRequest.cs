namespace ralbeRio.Service.Entity.UI.ChoiceList.TestSchedule;

using System.Runtime.Serialization;

using ServiceStack.ServiceHost;
using Common.Attributes;

using Common.Interfaces;

using ZALNETIA.Common.Constants;

/// <inheritdoc cref="ChoiceListPatchRequestBase" />
/// <summary>
/// A request to update choice lists
/// </summary>
[Route("/ui/projects/{ProjectId}/testschedules/choicelist", "PATCH", Summary = "Updates choice lists")]
[DataContract]
[Api(Description = "Choice list service")]
[EntityCodeSpecificRequest(EntityCode.TestSchedule)]
public class TestScheduleChoiceListPatchRequest : ChoiceListPatchRequestBase, IProjectSpecificDto
{
  /// <summary>
  /// Project Id - must be included in the path of the URL
  /// </summary>
  [DataMember(Name = nameof(ProjectId), IsRequired = true)]
  [ApiMember(Name = nameof(ProjectId), Description = "Id of the project", ParameterType = "path", IsRequired = true)]
  public int ProjectId { get; set; }
}
