/*
 * GET request for the fields a requirement filter can use in one project. It returns a
 * ResponseGridFieldCollection from the Grid namespace and is tagged with EntityCode.Requirement.
 * Its route uses the functionalspecs path segment rather than the entity's own name.
 */
namespace ralbeRio.Service.Entity.UI.Field.Filter
{
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ralbeRio.Service.Entity.UI.Field.Grid;
    using ZALNETIA.Common.Constants;
    using ServiceStack.ServiceHost;
    using System.Runtime.Serialization;

    [DataContract]
    [Api(Description = "Filter field service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/filterfields", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementFilterFieldGetRequest : IRequestDto,  IProjectSpecificDto, IReturn<ResponseGridFieldCollection>
    {
        #region API Specific Properties

        /// <summary>
        /// Bound from {ProjectId}, so /ui/projects/3/functionalspecs/filterfields sets it to 3.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        #endregion
    }
}
