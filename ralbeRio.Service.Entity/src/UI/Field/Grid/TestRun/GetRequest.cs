/*
 * Declares the ServiceStack request DTOs for the grid columns of test runs, laid out exactly like
 * the test variants but under /ui/projects/{ProjectId}/testruns/gridfields and tagged with
 * EntityCode.TestRun. The by-name GET takes a {Name} path segment and returns one
 * GridFieldResponse. The list GET returns a ResponseGridFieldCollection and reads four boolean
 * query flags. PUT and PATCH both post a list of UpdateFieldItem entries and declare IReturnVoid,
 * so they produce no response body.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Field.Grid.TestRun
{
  /// <summary>
  /// ProjectId and Name both come from the URL path; a request without a name segment matches the
  /// list route instead.
  /// </summary>
  [DataContract]
  [Api(Description = "Grid field service")]
  [Route("/ui/projects/{ProjectId}/testruns/gridfields/{Name}", "GET",
    Summary = "Returns the field of the test run for grid by field's name",
    Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Tests.")]
  [EntityCodeSpecificRequest(EntityCode.TestRun)]
  public class TestRunFieldByNameGetRequest : IRequestDto, IProjectSpecificDto, IReturn<GridFieldResponse>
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
  [Route("/ui/projects/{ProjectId}/testruns/gridfields", "GET",
    Summary = "Returns a list of fields of the test run for grid",
    Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Tests.")]
  [EntityCodeSpecificRequest(EntityCode.TestRun)]
  public class TestRunFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseGridFieldCollection>
  {
    [DataMember(Name = "ProjectId", IsRequired = true)]
    [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
    public int ProjectId { get; set; }

    /// <summary>
    /// A flag missing from the query string deserializes as false, so false and "not given" look
    /// the same to the service.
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
	/// The PUT and PATCH classes below differ only in verb, type name and route Summary. Their
	/// members are identical, so any difference between replacing and patching columns is not
	/// carried by the request shape.
	/// </summary>
	[DataContract]
	[Api(Description = "Grid field service")]
	[Route("/ui/projects/{ProjectId}/testruns/gridfields", "PUT",
		Summary = "Updates the fields",
		Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for Tests.")]
	[EntityCodeSpecificRequest(EntityCode.TestRun)]
	public class TestRunFieldPutRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
	{
		/// <summary>
		/// Fields stays null when the body leaves it out. Each item holds only a column Name and
		/// its new Width.
		/// </summary>
		[DataMember(Name = "Fields")]
		[System.ComponentModel.Description("A list of fields")]
		public List<UpdateFieldItem> Fields { get; set; }

		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }
	}

	/// <summary>
	/// Shares the route and the Fields/ProjectId payload with TestRunFieldPutRequest; only the
	/// PATCH verb selects this type.
	/// </summary>
	[DataContract]
	[Api(Description = "Grid field service")]
	[Route("/ui/projects/{ProjectId}/testruns/gridfields", "PATCH",
		Summary = "Updates the specified fields",
		Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for Tests.")]
	[EntityCodeSpecificRequest(EntityCode.TestRun)]
	public class TestRunFieldPatchRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
	{
		[DataMember(Name = "Fields")]
		[System.ComponentModel.Description("A list of fields")]
		public List<UpdateFieldItem> Fields { get; set; }

		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }
	}
}
