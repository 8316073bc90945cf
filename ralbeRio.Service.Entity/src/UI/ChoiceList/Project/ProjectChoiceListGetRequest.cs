namespace ralbeRio.Service.Entity.UI.ChoiceList.Project;

using System.Runtime.Serialization;

using ServiceStack.ServiceHost;
using Common.Attributes;

using Common.Interfaces;

using ZALNETIA.Common.Constants;

/// <inheritdoc cref="IRequestDto" />
/// <inheritdoc cref="IReturn{ChoiceListResponseCollection}" />
/// <summary>
/// A request to read choice lists
/// </summary>
[Route("/ui/projects/choicelist", "GET", Summary = "Returns choice lists")]
[DataContract]
[Api(Description = "Choice list service")]
[EntityCodeSpecificRequest(EntityCode.Project)]
public class ProjectChoiceListGetRequest : IRequestDto,
                                                  IReturn<ChoiceListResponseCollection>
{
}
