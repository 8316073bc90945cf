using ZALNETIA.Common.Constants;

using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.RunHistory
{

    /// <summary>
    /// Gets the number of runs in this test set that are in a pending/running state.
    /// </summary>
    [DataContract]
    [Api(Description = "RunHistory service")]
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/activerunscount", "GET", Summary = "Returns count of active runs for the specified test set", Notes = "The project with the specified ID must exist. The test set with the specified ID must exist.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestSet)]
    public class TestSetActiveRunsCountGetRequest : IRequestById<int>, IRequestDto, IProjectSpecificDto, IReturn<TestSetActiveRunsCountResponse>
    {

        /// <summary>
        /// Requires that this request is into a specific project
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the test set belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The ID of the enitiy
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(
        	Name = "Id", 
        	Description = "The ID of the test set", 
        	ParameterType = "path", 
        	IsRequired = true)]
        public int Id { get; set; }

    }

    /// <summary>
    /// Response that holds only the count, not the runs themselves. Its shape is fixed by the
    /// "ActiveRunsCount" data member name, so renaming that member changes the serialized field
    /// that clients read. Pending and running runs in the test set are both counted, as the request
    /// summary states, and the value is zero when no run is active.
    /// </summary>
    [DataContract]
    [Api]
    public class TestSetActiveRunsCountResponse : IResponseDto
    {

        /// <summary>
        /// The number of active runs
        /// </summary>
        [DataMember(Name = "ActiveRunsCount")]
        public int ActiveRunsCount { get; set; }

    }      

}
