namespace ralbeRio.Service.Entity.UI.Field.Filter
{
	using System.Runtime.Serialization;

	using ralbeRio.Service.Entity.Common.Attributes;
	using ralbeRio.Service.Entity.Common.Interfaces;
	using ralbeRio.Service.Entity.UI.Field.Grid;

	using ServiceStack.ServiceHost;

	/// <summary>
	///  Returns field of release filter Request
	/// </summary>
	[DataContract]
	[Api(Description = "Filter field service")]
	[Route(@"/ui/projects/{ProjectId}/releases/filterfields", "GET")]
	[EntityCodeSpecificRequestAttribute(ZALNETIA.Common.Constants.EntityCode.Release)]
	public class ReleaseFilterFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseGridFieldCollection>
	{
		#region Properties

		/// <summary>
		/// Gets or sets the ID of the project
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }
		#endregion
	}

	/// <summary>
	///  Returns field of defect filter Request
	/// </summary>
	[DataContract]
	[Api(Description = "Filter field service")]
	[Route(@"/ui/projects/{ProjectId}/bugs/filterfields", "GET", Summary = "Returns a list of fields of the defect for filter", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Defects.")]
	[EntityCodeSpecificRequestAttribute(ZALNETIA.Common.Constants.EntityCode.Defect)]
	public class DefectFilterFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseGridFieldCollection>
	{
		#region Properties

		/// <summary>
		/// Gets or sets the ID of the project
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }
		#endregion
	}

	/// <summary>
	///  Returns field of test run filter Request
	/// </summary>
	[DataContract]
	[Api(Description = "Filter field service")]
	[Route(@"/ui/projects/{ProjectId}/testruns/filterfields", "GET", Summary = "Returns a list of fields of the test runs for filter", Notes = "The project with the specified ID must exist.")]
	[EntityCodeSpecificRequestAttribute(ZALNETIA.Common.Constants.EntityCode.TestRun)]
	public class TestRunFilterFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseGridFieldCollection>
	{
		#region Properties

		/// <summary>
		/// Gets or sets the ID of the project
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }
		#endregion
	}

	/// <summary>
	///  Returns field of test run filter Request
	/// </summary>
	[DataContract]
	[Api(Description = "Filter field service")]
	[Route(@"/ui/projects/{ProjectId}/testrunsadhoc/filterfields", "GET", Summary = "Returns a list of fields of the test runs for filter", Notes = "The project with the specified ID must exist.")]
	[EntityCodeSpecificRequestAttribute(ZALNETIA.Common.Constants.EntityCode.TestRun)]
	public class TestRunAdHocFilterFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseGridFieldCollection>
	{
		#region Properties

		/// <summary>
		/// Gets or sets the ID of the project
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }
		#endregion
	}

	/// <summary>
	///  Returns field of ListManager filter Request
	/// </summary>
	[DataContract]
	[Api(Description = "Filter field service")]
	[Route(@"/ui/projects/{ProjectId}/listmanager/filterfields", "GET")]
	[EntityCodeSpecificRequestAttribute(ZALNETIA.Common.Constants.EntityCode.ListManager)]
	public class ListManagerFilterFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseGridFieldCollection>
	{
		#region Properties

		/// <summary>
		/// Gets or sets the ID of the project
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }
		#endregion
	}

	/// <summary>
	///  Returns field of project task filter Request
	/// </summary>
	[DataContract]
	[Api(Description = "Filter field service")]
	[Route(@"/ui/projects/{ProjectId}/projecttasks/filterfields", "GET")]
	[EntityCodeSpecificRequestAttribute(ZALNETIA.Common.Constants.EntityCode.ProjectTask)]
	public class ProjectTaskFilterFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseGridFieldCollection>
	{
		#region Properties

		/// <summary>
		/// Gets or sets the ID of the project
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }
		#endregion
	}

	/// <summary>
	/// The filter field get request.
	/// </summary>
	[DataContract]
	[Api(Description = "Filter field service")]
	[Route(@"/ui/projects/{ProjectId}/lists/{ListManagerId}/filterfields", "GET", Summary = "Returns a list of fields of the list for filter", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Lists.")]
	[EntityCodeSpecificRequestAttribute(ZALNETIA.Common.Constants.EntityCode.List)]
	public class ListFilterFieldGetRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto, IReturn<ResponseGridFieldCollection>
	{
		#region Properties

		/// <summary>
		/// Gets or sets the ID of the project
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Gets or Sets list manager id.
		/// </summary>
		[DataMember(Name = "ListManagerId", IsRequired = true)]
		[ApiMember(Name = "ListManagerId", Description = "ListManager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
		public int ListManagerId { get; set; }
		#endregion
	}

	/// <summary>
	///  Returns field of user filter Request
	/// </summary>
	[DataContract]
	[Api(Description = "Filter field service")]
	[Route(@"/ui/persons/filterfields", "GET", Summary = "Returns a list of fields of the person for filter")]
	[EntityCodeSpecificRequestAttribute(ZALNETIA.Common.Constants.EntityCode.Person)]
	public class DeptPersonFilterFieldGetRequest : IRequestDto, IReturn<ResponseGridFieldCollection>
	{
	}

	/// <summary>
	///  Returns field of project filter Request
	/// </summary>
	[DataContract]
	[Api(Description = "Filter field service")]
	[Route(@"/ui/projects/filterfields", "GET", Summary = "Returns a list of fields of the project for filter")]
	[EntityCodeSpecificRequestAttribute(ZALNETIA.Common.Constants.EntityCode.Project)]
	public class ProjectFilterFieldGetRequest : IRequestDto, IReturn<ResponseGridFieldCollection>
	{
	}
}
