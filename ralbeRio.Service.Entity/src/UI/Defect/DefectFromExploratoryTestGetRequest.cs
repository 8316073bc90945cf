using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Net;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Defect
{
   /// <summary>
   /// Retrieves a single defect by ID that were generated during a manual or exploratory test run for a project
   /// </summary>
   /// <remarks>
   /// The project with the specified ID must exist. The authenticating user must have the Read privilege for Defects.
   /// </remarks>
	[Api("Defect service")]
	[Route("/ui/projects/{ProjectId}/bugs/fromexloratorytest", WebRequestMethods.Http.Get, Summary = "Returns information on a single defect created from exploratory test", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Defects.")]
	[EntityCodeSpecificRequest(EntityCode.Defect)]
	[DataContract]
	public class DefectFromExploratoryTestGetRequest : IRequestDto, IProjectSpecificDto, IReturn<DefectDataResponse>, IRelatedTo<ZALNETIA.Common.Domain.Defect>
	{
		/// <summary>
		/// Project ID
		/// </summary>
		[ApiMember(Name = "ProjectId", Description = "Id of the project the defect belongs to", ParameterType = "path", IsRequired = true)]
		[DataMember(Name = "ProjectId", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Exploratory Test Id.
		/// </summary>
		[ApiMember(Name = "ExploratoryTestId", Description = "", ParameterType = "query")]
		[DataMember(Name = "ExploratoryTestId")]
		public int ExploratoryTestId { get; set; }
	}
}
