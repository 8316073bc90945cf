/*
 * Lists projects through GET /integration/projects with no parameters. The reply is
 * ResponseProjectCollection, and the route notes say that only projects visible to the user are
 * returned.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.Projects
{
    [DataContract]
    [Route("/integration/projects", HttpMethods.Get, Summary = "Returns the list of available projects",
         Notes = "Returns only the projects to which the user has access.")]
    [Api]
    public class ProjectGetRequest : IRequestDto, IReturn<ResponseProjectCollection>
    {
    }
}
