/*
 * Describes the GET call that lists grid fields for a project's defects. The project id comes from
 * the path, four optional bool flags come from the query string, and the reply is typed as
 * ResponseGridFieldCollection.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Field.Grid.Defect
{
	[DataContract]
	[Api(Description = "Grid field service")]
	[Route("/ui/projects/{ProjectId}/bugs/gridfields", "GET",
		Summary = "Returns a list of fields of the defect for grid",
		Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Defects.")]
	[EntityCodeSpecificRequest(EntityCode.Defect)]
	public class DefectFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseGridFieldCollection>
	{
		/// <summary>
		/// Taken from the path, unlike the flags below, which are read from the query string.
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Each of the four query flags is optional, and any flag the query leaves out keeps the
		/// bool default of false.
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
		/// Its ApiMember gives no Description, like the other two Only flags.
		/// </summary>
		[DataMember(Name = "OnlyDefaultFields")]
		[ApiMember(Name = "OnlyDefaultFields", ParameterType = "query")]
		public bool OnlyDefaultFields { get; set; }
	}
}
