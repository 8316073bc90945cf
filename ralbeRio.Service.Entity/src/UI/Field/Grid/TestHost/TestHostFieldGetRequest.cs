/*
 * Describes the GET call that lists grid fields for a project's test hosts, with the reply typed
 * as ResponseGridFieldCollection. The project id comes from the path, four optional bool flags
 * come from the query string, and the route Notes state only the Read privilege requirement for
 * Test Hosts.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Field.Grid.TestHost
{
	[DataContract]
	[Api(Description = "Grid field service")]
	[Route("/ui/projects/{ProjectId}/testhosts/gridfields", "GET",
		Summary = "Returns a list of fields of the test host for grid",
		Notes = "The authenticating user must have the Read privilege for Test Hosts.")]
	[EntityCodeSpecificRequest(EntityCode.TestHost)]
	public class TestHostFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseGridFieldCollection>
	{
		/// <summary>
		/// Taken from {ProjectId} in the route path.
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }
		
		/// <summary>
		/// Each of the four flags is optional and keeps the bool default false when the query
		/// leaves it out.
		/// </summary>
		[DataMember(Name = "GetAll")]
		[ApiMember(Name = "GetAll", Description = "Specifies how fields must be returns", ParameterType = "query")]
		public bool GetAll { get; set; }
		
		[DataMember(Name = "OnlyEditable")]
		[ApiMember(Name = "OnlyEditable", ParameterType = "query")]
		public bool OnlyEditable { get; set; }
		
		[DataMember(Name = "OnlyBaseFields")]
		[ApiMember(Name = "OnlyBaseFields", ParameterType = "query")]
		public bool OnlyBaseFields { get; set; }

		[DataMember(Name = "OnlyDefaultFields")]
		[ApiMember(Name = "OnlyDefaultFields", ParameterType = "query")]
		public bool OnlyDefaultFields { get; set; }
	}
}
