using AlmeVia.Service.Entity.Common.Interfaces;
using ServiceStack;
using ServiceStack.ServiceHost;

namespace AlmeVia.Service.Entity.TestSets.V2
{
    /// <summary>
    /// Returns a test set by its ID
    /// </summary>
    /// <remarks>
    /// The test set with the specified ID must exist. The authenticating user must have the <i>Read</i> privilege for <i>Test Sets</i>.
    /// </remarks>
    [Route("/api/v2/projects/{ProjectId}/testsets/{Id}", "GET", Summary = "Returns a test set by its ID", Notes = "The test set with the specified ID must exist. The authenticating user must have the <i>Read</i> privilege for <i>Test Sets</i>.")]
    [Common.Attributes.EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.TestSet)]
    public class RequestTestSetByIdV2 : IRequestDto, IIdentifiableDto, IReturn<ResponseTestSetSingle>, IProjectSpecificDto
    {
        /// <summary>
        /// Both route segments bind to properties by name, so renaming Id or ProjectId breaks the
        /// path binding for this GET route.
        /// </summary>
        [ApiMember(Name="Id", DataType="int", Description="The ID of the test set you need to get", IsRequired=true, ParameterType = "path", Verb = "GET")]
        public int Id { get; set; }
        /// <summary>
        /// ProjectId comes from the path and identifies the project; the interface
        /// IProjectSpecificDto exposes it to code that works per project.
        /// </summary>
        [ApiMember(Name="ProjectId", Description="The ID of the project that contains the test set", ParameterType="path", DataType="int", IsRequired=true)]
        public int ProjectId { get; set; }
    }
}
