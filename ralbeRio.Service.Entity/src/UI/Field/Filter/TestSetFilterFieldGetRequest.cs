/*
 * GET request for the test set fields usable in a filter for one project. It returns a
 * ResponseGridFieldCollection and is tagged with EntityCode.TestSet. According to the route notes,
 * the project must exist and the caller needs Read on TestSets.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Field.Grid;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Field.Filter
{
    [DataContract]
    [Api(Description = "Filter field service")]
    [Route("/ui/projects/{ProjectId}/testsets/filterfields", "GET",
        Summary = "Returns a list of fields of the test set for filter",
        Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for TestSets.")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetFilterFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseGridFieldCollection>
    {
        #region API Specific Properties

        /// <summary>
        /// Bound from the {ProjectId} path segment, so /ui/projects/2/testsets/filterfields sets it
        /// to 2.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        #endregion
    }
}
