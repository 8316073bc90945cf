namespace ralbeRio.Service.Entity.UI.ChoiceList.Project;

using System.Runtime.Serialization;

using ServiceStack.ServiceHost;
using Common.Attributes;

using ZALNETIA.Common.Constants;

/// <inheritdoc cref="ChoiceListPatchRequestBase" />
/// <summary>
/// A request to update choice lists
/// </summary>
[Route("/ui/projects/choicelist", "PATCH", Summary = "Updates choice lists")]
[DataContract]
[Api(Description = "Choice list service")]
[EntityCodeSpecificRequest(EntityCode.Project)]
public class ProjectChoiceListPatchRequest : ChoiceListPatchRequestBase
{
}
