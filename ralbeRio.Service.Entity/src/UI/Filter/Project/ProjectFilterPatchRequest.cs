/*
 * Describes the PATCH call that updates a project-level filter; every field, including the one the
 * route's {Id} binds to, comes from the base type.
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
    [Route("/ui/projects/filters/{Id}", "PATCH", Summary = "Updates the filter by Id")]
    [EntityCodeSpecificRequest(EntityCode.Project)]
    public class ProjectFilterPatchRequest : BaseFilterPatchRequest
    {
    }
}
