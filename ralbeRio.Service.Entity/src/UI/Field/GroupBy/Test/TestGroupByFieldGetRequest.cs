/*
 * Defines the GET request that asks for the fields of a project's tests that can be used for
 * grouping. Its reply type, ResponseGroupByFieldCollection, lives in the parent GroupBy namespace,
 * so it resolves without a using directive of its own.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Field.GroupBy.Test
{
    #region GET

    /// <summary>
    /// The {ProjectId} route segment is bound to the property of the same name below.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/tests/groupfields", "GET",
        Summary = "Returns a list of fields of the test for group by operation",
        Notes =
            "The project with the specified ID must exist. The authenticating user must have the Read privilege for Tests.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.Test)]
    public class TestGroupByFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseGroupByFieldCollection>
    {
        /// <summary>
        /// Being an int, it reads 0 if nothing is bound to it.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path",
            IsRequired = true)]
        public int ProjectId { get; set; }
    }
    #endregion
}
