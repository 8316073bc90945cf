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
	/// Specifies the request for the editable combobox values for the test configurations
	/// </summary>
	[DataContract]
	[Api(Description = "Edit Field service")]
	[Route("/ui/projects/{ProjectId}/testconfigurations/editfields/resolution/combobox", "GET", Summary = "Returns a list of the resolutions for specified OS", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Test configurations.")]
	[EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class TestConfigurationResolutionFieldComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
	{
		/// <summary>
		/// The ID of the project
		/// </summary>
		[DataMember(Name = Field.ProjectId, IsRequired = true), ApiMember(Name = Field.ProjectId, Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// current value of selected operating system
		/// </summary>
		[DataMember(Name = Field.OperatingSystem), ApiMember(Name = Field.OperatingSystem, Description = "Current value of selected operating system", ParameterType = "query")]
		public string OperatingSystem { get; set; }
	}
}
