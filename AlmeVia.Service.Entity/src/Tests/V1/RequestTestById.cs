/*
 * Defines the GET and DELETE request DTOs for a single test. Both use one path template and
 * inherit ProjectId and Id from a shared base, and the HTTP verb of the route decides which DTO a
 * request binds to.
 */
using System.ComponentModel;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;

namespace AlmeVia.Service.Entity.Tests.V1
{
	[Route("/api/v1/projects/{ProjectId}/tests/{Id}", "GET", Summary = "Returns a test by its ID", Notes = "The test with the specified ID must exist. The authenticating user must have the <i>Read</i> privilege for <i>Test Library</i>.")]
	[EntityCodeSpecificRequest(EntityCode.Test)]
	[ExcludeFromSwagger]
	public class RequestTestById : RequestTestByIdBase, IReturn<ResponseTestSingle>, IIdentifiableDto, IRequestDto
	{
	}

	/// <summary>
	/// Declares IReturnVoid, so typed clients expect no response body, unlike the GET request that
	/// returns ResponseTestSingle.
	/// </summary>
	[Route("/api/v1/projects/{ProjectId}/tests/{Id}", "DELETE", Summary = "Deletes a test", Notes = "The test with the specified ID must exist. The authenticating user must have the <i>Delete</i> privilege for <i>Test Library</i>. ")]
	[EntityCodeSpecificRequest(EntityCode.Test)]
	[ExcludeFromSwagger]
	public class RequestTestDelete : RequestTestByIdBase, IReturnVoid, IIdentifiableDto, IRequestDto
	{
	}

	public class RequestTestByIdBase : IProjectSpecificDto
	{
		[ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the test", ParameterType = "path", DataType = "int", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// There is one ApiMember per verb, so Id is documented for both GET and DELETE, while
		/// ProjectId's single attribute carries no Verb and covers both.
		/// </summary>
		[ApiMember(Name = "Id", DataType = "int", Description = "The ID of the test", IsRequired = true, ParameterType = "path", Verb = "GET")]
		[ApiMember(Name = "Id", DataType = "int", Description = "The ID of the test", IsRequired = true, ParameterType = "path", Verb = "DELETE")]
		public int Id { get; set; }
	}
}
