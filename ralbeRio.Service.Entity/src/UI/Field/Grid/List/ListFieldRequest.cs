namespace ralbeRio.Service.Entity.UI.Field.Grid.List
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.Serialization;

	using ralbeRio.Service.Entity.Common.Attributes;
	using ralbeRio.Service.Entity.Common.Interfaces;

	using ServiceStack.ServiceHost;

	/// <summary>
	///  Update list grid field Request
	/// </summary>
	[DataContract]
	[Api(Description = "Grid field service")]
	[Route(@"/ui/projects/{ProjectId}/lists/{ListManagerId}/gridfields", "PUT", Summary = "Updates the fields", Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for Lists.")]
	[EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.List)]
	public class ListFieldPutRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto, IReturnVoid
	{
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

		/// <summary>
		/// Gets or sets the fields list
		/// </summary>
		[Description("A list of fields")]
		[DataMember(Name = "Fields")]
		public List<UpdateFieldItem> Fields { get; set; }
	}

	/// <summary>
	///  Update list grid field Request
	/// </summary>
	[DataContract]
	[Api(Description = "Grid field service")]
	[Route(@"/ui/projects/{ProjectId}/lists/{ListManagerId}/gridfields", "PATCH", Summary = "Updates the specified fields", Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for Lists.")]
	[EntityCodeSpecificRequestAttribute(ZALNETIA.Common.Constants.EntityCode.List)]
	public class ListFieldPatchRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto, IReturnVoid
	{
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

		/// <summary>
		/// Gets or sets the fields list
		/// </summary>
		[Description("A list of fields")]
		[DataMember(Name = "Fields")]
		public List<UpdateFieldItem> Fields { get; set; }
	}

	/// <summary>
	///  Returns field of list grid Request
	/// </summary>
	[DataContract]
	[Api(Description = "Grid field service")]
	[Route(@"/ui/projects/{ProjectId}/lists/{ListManagerId}/gridfields", "GET", Summary = "Returns a list of fields of the list for grid", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Lists.")]
	[EntityCodeSpecificRequestAttribute(ZALNETIA.Common.Constants.EntityCode.List)]
	public class ListFieldGetRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto, IReturn<ResponseGridFieldCollection>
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

		/// <summary>
		/// Gets or sets the get all.
		/// </summary>
		[DataMember(Name = "GetAll")]
		[ApiMember(Name = "GetAll", Description = "Specifies how fields must be returns", ParameterType = "query")]
		public bool GetAll { get; set; }

		/// <summary>
		/// Gets or sets the get only editable.
		/// </summary>
		[DataMember(Name = "OnlyEditable")]
		[ApiMember(Name = "OnlyEditable", ParameterType = "query")]
		public bool OnlyEditable { get; set; }

		/// <summary>
		/// Gets or sets the get only base field.
		/// </summary>
		[DataMember(Name = "OnlyBaseFields")]
		[ApiMember(Name = "OnlyBaseFields", ParameterType = "query")]
		public bool OnlyBaseFields { get; set; }

		/// <summary>
		/// Gets or sets the get only default fields.
		/// </summary>
		[DataMember(Name = "OnlyDefaultFields")]
		[ApiMember(Name = "OnlyDefaultFields", ParameterType = "query")]
		public bool OnlyDefaultFields { get; set; }
		#endregion
	}
}
