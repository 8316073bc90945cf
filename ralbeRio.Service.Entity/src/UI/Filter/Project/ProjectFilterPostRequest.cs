/*
 * Describes the POST call that creates a project-level filter; the base type supplies the whole
 * body and the route has no placeholders.
 */
namespace ralbeRio.Service.Entity.UI.Filter.Project
{
    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ZALNETIA.Common.Constants;
    using ServiceStack.ServiceHost;
    using System.Runtime.Serialization;

    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/filters", "POST", Summary = "Creates a new filter")]
    [EntityCodeSpecificRequest(EntityCode.Project)]
    public class ProjectFilterPostRequest : BaseFilterPostRequest
    {
    }
}
