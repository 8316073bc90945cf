namespace ralbeRio.Service.Entity.UI.Field.Grid.EmailAlerts
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.Serialization;

	using ralbeRio.Service.Entity.Common.Attributes;
	using ralbeRio.Service.Entity.Common.Interfaces;

	using ServiceStack.ServiceHost;

	/// <summary>
	///  Partial update email alerts grid field Request
	/// </summary>
	[DataContract]
	[Api(Description = "Grid field service")]
	[Route(@"/ui/projects/{ProjectId}/emailalerts/gridfields", "PATCH", Summary = "Updates the specified fields", Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for email alerts.")]
	[EntityCodeSpecificRequestAttribute(ZALNETIA.Common.Constants.EntityCode.EmailAlert)]
	public class EmailAlertsFieldPatchRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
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
}
