/*
 * Carries the body of a request that creates a test in the project named by the route's ProjectId;
 * the route has no test ID. Every field is a plain auto-property, so anything the client omits
 * arrives as its type default, with no record of whether it was sent.
 */
namespace AlmeVia.Service.Entity.Tests.V2
{
	using ZALNETIA.Common.Constants;
	using Common;
	using Common.Attributes;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using Common.Interfaces;
	using ServiceStack.ServiceHost;

	// Request classes: POST
	[Api("Test Service")]
	[Route("/api/v2/projects/{ProjectId}/tests", "POST", Summary = "Creates a new test", Notes =
		"The authenticating user must have the <i>Add</i> privilege for <i>Test Library</i>.")]
	[EntityCodeSpecificRequest(EntityCode.Test)]
	public class RequestTestPostV2 : ICustomFieldsDto, IProjectSpecificDto, IRequestTestWrite, IReturn<ResponseTestSingle>, IRequestDto
	{
		/// <summary>
		/// Unlike the PUT and PATCH requests, this body has no OwnerUserId, so a create request
		/// carries no owner field.
		/// </summary>
		[Description("The title of the test")]
		public string Title { get; set; }

		[Description("The status of the test. Possible values are based on the choice list")]
		public string Status { get; set; }

		/// <summary>
		/// Nullable, so an omitted Active stays null and can be told apart from an explicit false.
		/// </summary>
		[Description("Specifies whether the test is enabled (active)")]
		public bool? Active { get; set; }

		/// <summary>
		/// Non-nullable, so omitting it gives 0, the same as sending 0.
		/// </summary>
		[Description("The ID of the user to whom the test is assigned")]
		public int AssigneeUserId { get; set; }

		[Description("An array of objects that describe custom fields and their values")]
		public IEnumerable<CustomField> CustomFields { get; set; }

		[Description("The test description. Can include an HTML markup")]
		public string Description { get; set; }

		[Description("Specifies how the test will run. Possible values are based on the choice list")]
		public string ExecutionType { get; set; }

		/// <summary>
		/// Nullable, but a null and an omitted value look the same here; there is no separate
		/// presence flag as in the PATCH request.
		/// </summary>
		[Description("The ID of the folder to which the test belongs")]
		public int? FolderId { get; set; }

		[Description("Specifies the test priority. Possible values are based on the choice list")]
		public string Priority { get; set; }

		[ApiMember(Name = "ProjectId", Description = "The ID of the project you need to add a test to",
			ParameterType = "path", DataType = "int", IsRequired = true)]
		public int ProjectId { get; set; }

		[Description("An array of objects that describe the test steps")]
		public RequestTestStep[] TestSteps { get; set; }

		[Description("Type of the test. Possible values are based on the choice list")]
		public string TestType { get; set; }

		[Description("For importing: to retain the original key that was imported")]
		public int OriginalId { get; set; }

		[Description("The ID of the default host")]
		public int? DefaultHostId { get; set; }
	}
}
