namespace ralbeRio.Service.Entity.UI.Config.AboutPage;

using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using Common.Interfaces;

/// <inheritdoc cref="IRequestDto" />
/// <summary>
/// A request to get about page information
/// </summary>
[Route("/ui/about", "GET", Summary = "Returns about page information", Notes = "")]
[DataContract]
[Api]
public class AboutPageGetRequest : IRequestDto,
                                        IReturn<AboutPageResponse>
{
}
