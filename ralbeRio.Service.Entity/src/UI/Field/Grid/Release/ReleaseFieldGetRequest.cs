/*
 * Describes the GET call that lists grid fields for a project's releases under the releases path,
 * with the reply typed as ResponseGridFieldCollection. Its project id and four query flags mirror
 * the defect list request.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Field.Grid.Release
{
	[DataContract]
	[Api(Description = "Grid field service")]
	[Route("/ui/projects/{ProjectId}/releases/gridfields", "GET")]
	[EntityCodeSpecificRequest(EntityCode.Release)]
	public class ReleaseFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseGridFieldCollection>
	{
		/// <summary>
		/// Bound from the {ProjectId} path segment.
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Each flag is optional in the query and stays false when absent, so a request with no
		/// query string sends all four as false.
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
