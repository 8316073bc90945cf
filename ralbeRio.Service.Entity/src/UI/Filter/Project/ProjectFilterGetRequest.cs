/*
 * Describes the GET call that lists all project-level filters as a ResponseFilterCollection; it
 * carries no input at all.
 */
namespace ralbeRio.Service.Entity.UI.Filter.Project
{
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ralbeRio.Service.Entity.Common;
    using ZALNETIA.Common.Constants;
    using ServiceStack.ServiceHost;
    using System.Runtime.Serialization;

    /// <summary>
    /// The class has no members because the route has no placeholders.
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/filters", "GET", Summary = "Returns filter for defects")]
    [EntityCodeSpecificRequest(EntityCode.Project)]
    public class ProjectFilterGetRequest : IRequestDto, IReturn<ResponseFilterCollection>
    {
    }
}
