namespace ralbeRio.Service.Entity.UI.Field.Grid.ListManager
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.Serialization;

	using ralbeRio.Service.Entity.Common.Attributes;
	using ralbeRio.Service.Entity.Common.Interfaces;

	using ServiceStack.ServiceHost;

	/// <summary>
	///  Update ListManager grid fields Request
	/// </summary>
	[DataContract]
	[Api(Description = "Grid field service")]
	[Route(@"/ui/projects/{ProjectId}/listmanager/gridfields", "PUT")]
	[EntityCodeSpecificRequestAttribute(ZALNETIA.Common.Constants.EntityCode.ListManager)]
	public class ListManagerFieldPutRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
	{
		/// <summary>
		/// Gets or sets the ID of the project
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Gets or sets the fields list
		/// </summary>
		[Description("A list of fields")]
		[DataMember(Name = "Fields")]
		public List<UpdateFieldItem> Fields { get; set; }
	}

	/// <summary>
	///  Update ListManager grid fields Request
	/// </summary>
	[DataContract]
	[Api(Description = "Grid field service")]
	[Route(@"/ui/projects/{ProjectId}/listmanager/gridfields", "PATCH")]
	[EntityCodeSpecificRequestAttribute(ZALNETIA.Common.Constants.EntityCode.ListManager)]
	public class ListManagerFieldPatchRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
	{
		/// <summary>
		/// Gets or sets the ID of the project
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Gets or sets the fields list
		/// </summary>
		[Description("A list of fields")]
		[DataMember(Name = "Fields")]
		public List<UpdateFieldItem> Fields { get; set; }
	}

	/// <summary>
	///  Returns field of ListManager grid Request
	/// </summary>
	[DataContract]
	[Api(Description = "Grid field service")]
	[Route(@"/ui/projects/{ProjectId}/listmanager/gridfields", "GET")]
	[EntityCodeSpecificRequestAttribute(ZALNETIA.Common.Constants.EntityCode.ListManager)]
	public class ListManagerFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseGridFieldCollection>
	{
		#region Properties

		/// <summary>
		/// Gets or sets the ID of the project
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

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

	/// <summary>
	///  Returns field of ListManager grid Request
	/// </summary>
	[DataContract]
	[Api(Description = "Grid field service")]
	[Route(@"/ui/projects/{ProjectId}/listmanager/gridfields/{Name}", "GET")]
	[EntityCodeSpecificRequestAttribute(ZALNETIA.Common.Constants.EntityCode.ListManager)]
	public class ListManagerFieldByNameGetRequest : IRequestDto, IProjectSpecificDto, IReturn<GridFieldResponse>
	{
		#region Properties

		/// <summary>
		/// Gets or sets the ID of the project
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Gets or sets the Name.
		/// </summary>
		[DataMember(Name = "Name", IsRequired = true)]
		[ApiMember(Name = "Name", Description = "The name of the field", ParameterType = "path", IsRequired = true)]
		public string Name { get; set; }
		#endregion
	}
}
