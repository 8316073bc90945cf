namespace ralbeRio.Service.Entity.UI.ChoiceList.Project;

using System.Runtime.Serialization;

using ServiceStack.ServiceHost;
using Common.Attributes;

using Common.Interfaces;
using Config;

using ZALNETIA.Common.Constants;

/// <inheritdoc cref="IRequestDto" />
/// <inheritdoc cref="IReturn{EditorConfigResponse}" />
/// <summary>
/// A request to read specification for choice lists
/// </summary>
[Route("/ui/projects/choicelist/config", "GET", Summary = "Returns config for choice lists")]
[DataContract]
[Api(Description = "Choice list service")]
[EntityCodeSpecificRequest(EntityCode.Project)]
public class ProjectChoiceListConfigGetRequest : IRequestDto,
                                                  IReturn<EditorConfigResponse>
{
}
