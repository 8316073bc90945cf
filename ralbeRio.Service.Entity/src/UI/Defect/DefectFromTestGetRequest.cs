using System.Net;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Defect
{
    /// <summary>
    /// Retrieves a single defect by ID that was generated during a manual test run for a test in a project
    /// </summary>
    /// <remarks>
    /// The project with the specified ID must exist. The authenticating user must have the 'Read' privilege for Defects.
    /// </remarks>
    [Api("Defect service")]
    [Route("/ui/projects/{ProjectId}/bugs/fromtest", WebRequestMethods.Http.Get, Summary = "Returns information on a single defect created from test", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Defects.")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    [DataContract]
    public class DefectFromTestGetRequest : IRequestDto, IProjectSpecificDto, IReturn<DefectDataResponse>, IRelatedTo<ZALNETIA.Common.Domain.Defect>
    {
        /// <summary>
        /// Project ID
        /// </summary>
        [ApiMember(Name = "ProjectId", Description = "Id of the project the defect belongs to", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

		/// <summary>
		/// Test run item Id.
		/// </summary>
		[ApiMember(Name = "TestRunItemId", Description = "", ParameterType = "query")]
        [DataMember(Name = "TestRunItemId")]
        public int? TestRunItemId { get; set; }

		/// <summary>
		/// Tes run Id.
		/// </summary>
		[ApiMember(Name = "TestRunId", Description = "", ParameterType = "query")]
        [DataMember(Name = "TestRunId")]
        public int? TestRunId { get; set; }
    }
}
