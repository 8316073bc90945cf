/*
 * Carries a full update of one test, named by ProjectId and Id from the route path. Its body has
 * the same fields as the create request plus OwnerUserId. Unlike the PATCH request, every field is
 * a plain auto-property, so an omitted field and one sent as its default look the same to the
 * handler.
 */
namespace AlmeVia.Service.Entity.Tests.V2
{
	using Common;
	using Common.Attributes;
	using ZALNETIA.Common.Constants;
	using System.Collections.Generic;
	using System.ComponentModel;
	using Common.Interfaces;
	using ServiceStack.ServiceHost;

	/// <summary>
	/// Shares its route template with the PATCH request; the HTTP verb decides which of the two
	/// request types is bound.
	/// </summary>
	[Api("Test Service")]
	[Route("/api/v2/projects/{ProjectId}/tests/{Id}", "PUT", Summary = "Updates a test", Notes =
		"The test with the specified ID must exist. The authenticating user must have the <i>Update</i> privilege for <i>Test Library</i>.")]
	[EntityCodeSpecificRequest(EntityCode.Test)]
	public class RequestTestPutV2 : ICustomFieldsDto, IProjectSpecificDto, IRequestTestWrite, IReturn<ResponseTestSingle>, IIdentifiableDto, IRequestDto
	{
		[ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the test",
			ParameterType = "path", DataType = "int", IsRequired = true)]
		public int ProjectId { get; set; }

		[ApiMember(Name = "Id", Description = "The ID of the test you need to update",
			ParameterType = "path", DataType = "int", IsRequired = true)]
		public int Id { get; set; }

		#region Body Properties

		[Description("The title of the test")]
		public string Title { get; set; }

		[Description("The status of the test. Possible values are based on the choice list")]
		public string Status { get; set; }

		/// <summary>
		/// Nullable, so null stands for an omitted value rather than false.
		/// </summary>
		[Description("Specifies whether the test is enabled (active)")]
		public bool? Active { get; set; }

		[Description("The ID of the user to whom the test is assigned")]
		public int AssigneeUserId { get; set; }

		[Description("An array of objects that describe custom fields and their values")]
		public IEnumerable<CustomField> CustomFields { get; set; }

		[Description("The test description. Can include an HTML markup")]
		public string Description { get; set; }

		[Description("Specifies how the test will run. Possible values are based on the choice list")]
		public string ExecutionType { get; set; }

		[Description("The ID of the folder to which the test belongs")]
		public int? FolderId { get; set; }

		/// <summary>
		/// Non-nullable, so an omitted owner arrives as 0 and cannot be told apart from a sent 0.
		/// </summary>
		[Description("The ID of the user who owns the test")]
		public int OwnerUserId { get; set; }

		[Description("Specifies the test priority. Possible values are based on the choice list")]
		public string Priority { get; set; }

		/// <summary>
		/// An omitted array arrives as null and a sent empty array as zero length, so only the null
		/// check tells the two apart.
		/// </summary>
		[Description("An array of objects that describe the test steps")]
		public RequestTestStep[] TestSteps { get; set; }

		[Description("Type of the test. Possible values are based on the choice list")]
		public string TestType { get; set; }

		[Description("For importing: to retain the original key that was imported")]
		public int OriginalId { get; set; }

		[Description("The ID of the default host")]
		public int? DefaultHostId { get; set; }

		#endregion
	}
}
