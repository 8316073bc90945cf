/*
 * Describes the GET call that lists grid fields for a project's test configurations, with the
 * reply typed as ResponseGridFieldCollection. The project id binds from the path and four optional
 * bool flags bind from the query string, while the Summary and Notes on the route feed the API
 * description.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Field.Grid.TestConfiguration
{
	[DataContract]
	[Api(Description = "Grid field service")]
	[Route("/ui/projects/{ProjectId}/testconfigurations/gridfields", "GET",
		Summary = "Returns a list of fields of the test configuration for grid",
		Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Test Configurations.")]
	[EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
	public class TestConfigurationFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseGridFieldCollection>
	{
		/// <summary>
		/// Bound from {ProjectId} in the route path.
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// GetAll and the three Only flags below are all optional, and each stays false when the
		/// query omits it.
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

		/// <summary>
		/// Like the other Only flags, its ApiMember carries no Description text.
		/// </summary>
		[DataMember(Name = "OnlyDefaultFields")]
		[ApiMember(Name = "OnlyDefaultFields", ParameterType = "query")]
		public bool OnlyDefaultFields { get; set; }
	}
}
