namespace ralbeRio.Service.Entity.UI.Field.Grid.DeptPerson
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.Serialization;

	using ralbeRio.Service.Entity.Common.Attributes;
	using ralbeRio.Service.Entity.Common.Interfaces;

	using ServiceStack.ServiceHost;

	/// <summary>
	///  Update dept person grid fields Request
	/// </summary>
	[DataContract]
	[Api(Description = "Grid field service")]
	[Route(@"/ui/persons/gridfields", "PUT", Summary = "Updates the fields")]
	[EntityCodeSpecificRequestAttribute(ZALNETIA.Common.Constants.EntityCode.Person)]
	public class DeptPersonFieldPutRequest : IRequestDto, IReturnVoid
	{
		/// <summary>
		/// Gets or sets the fields list
		/// </summary>
		[Description("A list of fields")]
		[DataMember(Name = "Fields")]
		public List<UpdateFieldItem> Fields { get; set; }
	}

	/// <summary>
	///  Update dept person grid fields Request
	/// </summary>
	[DataContract]
	[Api(Description = "Grid field service")]
	[Route(@"/ui/persons/gridfields", "PATCH", Summary = "Updates the specified fields")]
	[EntityCodeSpecificRequestAttribute(ZALNETIA.Common.Constants.EntityCode.Person)]
	public class DeptPersonFieldPatchRequest : IRequestDto, IReturnVoid
	{
		/// <summary>
		/// Gets or sets the fields list
		/// </summary>
		[Description("A list of fields")]
		[DataMember(Name = "Fields")]
		public List<UpdateFieldItem> Fields { get; set; }
	}

	/// <summary>
	///  Returns field of dept person grid Request
	/// </summary>
	[DataContract]
	[Api(Description = "Grid field service")]
	[Route(@"/ui/persons/gridfields", "GET", Summary = "Returns a list of fields of the person for grid")]
	[EntityCodeSpecificRequestAttribute(ZALNETIA.Common.Constants.EntityCode.Person)]
	public class DeptPersonFieldGetRequest : IRequestDto, IReturn<ResponseGridFieldCollection>
	{
		#region Properties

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
	///  Returns field of dept person grid Request
	/// </summary>
	[DataContract]
	[Api(Description = "Grid field service")]
	[Route(@"/ui/persons/gridfields/{Name}", "GET", Summary = "Returns the field of the person for grid by field's name")]
	[EntityCodeSpecificRequestAttribute(ZALNETIA.Common.Constants.EntityCode.Person)]
	public class DeptPersonFieldByNameGetRequest : IRequestDto, IReturn<GridFieldResponse>
	{
		#region Properties

		/// <summary>
		/// Gets or sets the Name.
		/// </summary>
		[DataMember(Name = "Name", IsRequired = true)]
		[ApiMember(Name = "Name", Description = "The name of the field", ParameterType = "path", IsRequired = true)]
		public string Name { get; set; }
		#endregion
	}
}
