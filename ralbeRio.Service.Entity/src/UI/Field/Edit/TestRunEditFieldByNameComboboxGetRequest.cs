namespace ralbeRio.Service.Entity.UI.Field.Edit
{
	#region using

	using System.Runtime.Serialization;
	using ralbeRio.Service.Entity.Common;
	using ralbeRio.Service.Entity.Common.Attributes;
	using ralbeRio.Service.Entity.Common.Interfaces;
	using ZALNETIA.Common.Constants;
	using ServiceStack.ServiceHost;

	#endregion

	/// <summary>
	/// Specifies the request for the editable combobox values for the test test runs
	/// </summary>
	[DataContract]
	[Api(Description = "Edit Field service")]
    [Route("/ui/projects/{ProjectId}/testruns/editfields/{Name}/combobox", "GET", Summary = "Returns a list of the editable field values", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Tests.")]
	[EntityCodeSpecificRequest(EntityCode.TestRun)]
    public class TestRunEditFieldByNameComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
	{
		/// <summary>
		/// The ID of the project
		/// </summary>
		[DataMember(Name = Field.ProjectId, IsRequired = true), ApiMember(Name = Field.ProjectId, Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Name of the combobox
		/// </summary>
		[DataMember(Name = Field.Name, IsRequired = true), ApiMember(Name = Field.Name, Description = "The name of the editable field", ParameterType = "path", IsRequired = true)]
		public string Name { get; set; }
        
		/// <summary>
		/// Current value of combobox
		/// </summary>
		[DataMember(Name = Field.CurrentValue), ApiMember(Name = Field.CurrentValue, Description = "Current value of selected combobox", ParameterType = "query")]
        public string CurrentValue { get; set; }

		/// <summary>
		/// Show all (bypass coordination)
		/// </summary>
		[DataMember(Name = Field.ShowAll), ApiMember(Name = Field.ShowAll, Description = "Specified in that all values must be returned", ParameterType = "query")]
        public bool? ShowAll { get; set; }
	}
}
