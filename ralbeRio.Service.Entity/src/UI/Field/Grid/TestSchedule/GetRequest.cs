/*
 * Declares the ServiceStack request DTOs for the grid columns of test schedules, under
 * /ui/projects/{ProjectId}/testschedules/gridfields, with every class tagged with
 * EntityCode.TestSchedule. Reading uses two GET routes. The one ending in {Name} returns a single
 * GridFieldResponse, and the bare one returns a ResponseGridFieldCollection controlled by the
 * GetAll, OnlyEditable, OnlyBaseFields and OnlyDefaultFields query flags. Writing uses PUT and
 * PATCH, both posting a list of UpdateFieldItem entries and declaring IReturnVoid. Route Notes
 * here name the Test Schedules privilege.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Field.Grid.TestSchedule
{
  /// <summary>
  /// The two path placeholders bind to ProjectId and Name, so this request is fully described by
  /// its URL.
  /// </summary>
  [DataContract]
  [Api(Description = "Grid field service")]
  [Route("/ui/projects/{ProjectId}/testschedules/gridfields/{Name}", "GET",
    Summary = "Returns the field of the test schedule for grid by field's name",
    Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Test Schedules.")]
  [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
  public class TestScheduleFieldByNameGetRequest : IRequestDto, IProjectSpecificDto, IReturn<GridFieldResponse>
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
  [Route("/ui/projects/{ProjectId}/testschedules/gridfields", "GET",
    Summary = "Returns a list of fields of the test schedule for grid",
    Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Test Schedules.")]
  [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
  public class TestScheduleFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseGridFieldCollection>
  {
    [DataMember(Name = "ProjectId", IsRequired = true)]
    [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
    public int ProjectId { get; set; }

    /// <summary>
    /// All four flags are non-nullable bools and fall back to false when omitted. A request with no
    /// query string therefore arrives with every flag off.
    /// </summary>
    [DataMember(Name = "GetAll")]
    [ApiMember(Name = "GetAll", Description = "Specifies how fields must be returned", ParameterType = "query")]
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
	/// PUT and PATCH below have the same members and the same route. The DTO layer only tells them
	/// apart by verb and class, so a client must pick the verb deliberately.
	/// </summary>
	[DataContract]
	[Api(Description = "Grid field service")]
	[Route("/ui/projects/{ProjectId}/testschedules/gridfields", "PUT",
	Summary = "Updates the fields",
	Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for Test Schedules.")]
	[EntityCodeSpecificRequest(EntityCode.TestSchedule)]
	public class TestScheduleFieldPutRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
	{
		/// <summary>
		/// Read from the request body; it is null if absent, and each entry supplies just a column
		/// Name and Width.
		/// </summary>
		[DataMember(Name = "Fields")]
		[System.ComponentModel.Description("A list of fields")]
		public List<UpdateFieldItem> Fields { get; set; }

		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }
	}

	/// <summary>
	/// Identical payload to TestScheduleFieldPutRequest, routed by the PATCH verb.
	/// </summary>
	[DataContract]
	[Api(Description = "Grid field service")]
	[Route("/ui/projects/{ProjectId}/testschedules/gridfields", "PATCH",
		Summary = "Updates the specified fields",
		Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for Test Schedules.")]
	[EntityCodeSpecificRequest(EntityCode.TestSchedule)]
	public class TestScheduleFieldPatchRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
	{
		[DataMember(Name = "Fields")]
		[System.ComponentModel.Description("A list of fields")]
		public List<UpdateFieldItem> Fields { get; set; }

		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }
	}
}
