using AlmeVia.Service.Entity.Common.Interfaces;
using ServiceStack;
using ServiceStack.ServiceHost;

namespace AlmeVia.Service.Entity.TestSets.V2
{
    /// <summary>
    /// Deletes a test set
    /// </summary>
    /// <remarks>
    /// The test set with the specified ID must exist. The authenticating user must have the <i>Delete</i> privilege for <i>Test Sets</i>.
    /// </remarks>
    [Route("/api/v2/projects/{ProjectId}/testsets/{Id}", "DELETE", Summary = "Deletes a test set", Notes = "The test set with the specified ID must exist. The authenticating user must have the <i>Delete</i> privilege for <i>Test Sets</i>. ")]
    [Common.Attributes.EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.TestSet)]
    public class RequestTestSetDeleteV2 : IRequestDto, IProjectSpecificDto, IIdentifiableDto, IReturnVoid
    {
        /// <summary>
        /// This is the same path as the GET, PUT and PATCH routes; only the DELETE verb selects
        /// this request, and it returns no body because of IReturnVoid.
        /// </summary>
        [ApiMember(Name="ProjectId", Description="The ID of the project that contains the test set", ParameterType="path", DataType="int", IsRequired=true)]
        public int ProjectId  { get; set; }
        /// <summary>
        /// Id is bound from the path, so a missing or non-numeric segment does not match this
        /// route.
        /// </summary>
        [ApiMember(Name="Id", Description="The ID of the test set you need to delete", ParameterType="path", DataType="int", IsRequired=true)]
        public int Id { get; set; }
    }
}
