/*
 * Describes a GET for one project grid field by name, returning a GridFieldResponse. Unlike the
 * per-project routes it has no {ProjectId} segment and does not implement IProjectSpecificDto, so
 * Name is its only input.
 */
namespace ralbeRio.Service.Entity.UI.Field.Grid.Project
{
    using System.Runtime.Serialization;
    using Common.Attributes;
    using Common.Interfaces;
    using ZALNETIA.Common.Constants;
    using ServiceStack.ServiceHost;
    using Service.Entity.UI.Project;

    #region API model

    [DataContract]
    [Api(Description = "Grid field service")]
    [Route("/ui/projects/gridfields/{Name}", Verbs = "GET", Summary = "Returns the field of the project for grid by field's name")]
    [EntityCodeSpecificRequest(EntityCode.Project)]
    public class ProjectFieldByNameGetRequest : IRequestDto, IReturn<GridFieldResponse>
    {
        /// <summary>
        /// Bound from the {Name} path segment that ends the route.
        /// </summary>
        [DataMember(Name = "Name", IsRequired = true)]
        [ApiMember(Name = "Name", Description = "The name of the field", ParameterType = "path", IsRequired = true)]
        public string Name { get; set; }
    }

    #endregion API model
}
