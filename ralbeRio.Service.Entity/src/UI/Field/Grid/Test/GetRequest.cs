/*
 * Declares the ServiceStack request DTOs for the grid columns of tests. All four share the base
 * route /ui/projects/{ProjectId}/tests/gridfields. A GET with a trailing {Name} segment returns
 * one GridFieldResponse, and a GET without it returns a ResponseGridFieldCollection shaped by four
 * boolean query flags. PUT and PATCH send a list of UpdateFieldItem entries and declare
 * IReturnVoid, so a client expects no response body. Route placeholders bind to the properties of
 * the same name, and every class is tagged with EntityCode.Test through EntityCodeSpecificRequest.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Field.Grid.Test
{
  /// <summary>
  /// Both members are path-bound, so this request carries everything in the URL and needs no query
  /// string or body.
  /// </summary>
  [DataContract]
  [Api(Description = "Grid field service")]
  [Route("/ui/projects/{ProjectId}/tests/gridfields/{Name}", "GET",
    Summary = "Returns the field of the test for grid by field's name",
    Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Tests.")]
  [EntityCodeSpecificRequest(EntityCode.Test)]
  public class TestFieldByNameGetRequest : IRequestDto, IProjectSpecificDto, IReturn<GridFieldResponse>
  {
    [DataMember(Name = "ProjectId", IsRequired = true)]
    [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
    public int ProjectId { get; set; }

    [DataMember(Name = "Name", IsRequired = true)]
    [ApiMember(Name = "Name", Description = "The name of the field", ParameterType = "path", IsRequired = true)]
    public string Name { get; set; }
  }

  [DataContract]
  [Api(Description = "Grid field service")]
  [Route("/ui/projects/{ProjectId}/tests/gridfields", "GET",
    Summary = "Returns a list of fields of the test for grid",
    Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Tests.")]
  [EntityCodeSpecificRequest(EntityCode.Test)]
  public class TestFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseGridFieldCollection>
  {
    [DataMember(Name = "ProjectId", IsRequired = true)]
    [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
    public int ProjectId { get; set; }

    /// <summary>
    /// These are plain bool flags, so a flag left out of the query string arrives as false, and the
    /// service cannot tell "not sent" from "false". ListGroupingValuesGetRequest uses bool? where
    /// that difference is needed.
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

	/// <summary>
	/// The PUT and PATCH DTOs share one route and have identical members. Only the HTTP verb and
	/// the class type tell them apart, so whatever separates a full update from a partial one is
	/// not expressed in these types.
	/// </summary>
	[DataContract]
	[Api(Description = "Grid field service")]
	[Route("/ui/projects/{ProjectId}/tests/gridfields", "PUT",
		Summary = "Updates the fields",
		Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for Tests.")]
	[EntityCodeSpecificRequest(EntityCode.Test)]
	public class TestFieldPutRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
	{
		/// <summary>
		/// Fields comes from the request body and stays null if the body omits it. Each entry
		/// carries only a column Name and Width.
		/// </summary>
		[DataMember(Name = "Fields")]
		[System.ComponentModel.Description("A list of fields")]
		public List<UpdateFieldItem> Fields { get; set; }

		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }
	}

	/// <summary>
	/// Same payload as TestFieldPutRequest; the route Summary speaks of "the specified fields"
	/// rather than "the fields".
	/// </summary>
	[DataContract]
	[Api(Description = "Grid field service")]
	[Route("/ui/projects/{ProjectId}/tests/gridfields", "PATCH",
		Summary = "Updates the specified fields",
		Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for Tests.")]
	[EntityCodeSpecificRequest(EntityCode.Test)]
	public class TestFieldPatchRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
	{
		[DataMember(Name = "Fields")]
		[System.ComponentModel.Description("A list of fields")]
		public List<UpdateFieldItem> Fields { get; set; }

		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }
	}
}
