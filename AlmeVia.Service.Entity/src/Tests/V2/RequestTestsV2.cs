/*
 * Declares the request types that list a project's tests, the response that wraps a page of them,
 * and the shape of a test step. The GET request takes paging and a filter from the query string.
 * The POST search request takes the same values, but its Filter has no query-parameter attribute,
 * so a long filter can travel in the body. Both requests return a ResponseTestCollection of
 * ResponseTestSingle items with collection metadata. RequestTestStep is the element type of
 * TestSteps in the create, update and patch requests.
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

	#region RequestTestsAllV2

	[Api("Test Service")]
	[Route("/api/v2/projects/{ProjectId}/tests", "GET", Summary = "Returns the list of tests in a project",
	Notes = "The authenticating user must have the <i>Read</i> privilege for the <i>Test Library</i>.")]
	[EntityCodeSpecificRequest(EntityCode.Test)]
	public class RequestTestsAllV2 : IRequestAll, IProjectSpecificDto, IReturn<ResponseTestCollection>
	{
		[ApiMember(Name = "ProjectId", Description = "The ID of the project that contains tests",
	ParameterType = "path", DataType = "int", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Nullable, so an omitted offset stays null and can be told apart from an explicit 0; how
		/// null is treated is left to the handler.
		/// </summary>
		[ApiMember(Name = "Offset", Description = "The number of tests to skip before counting the returned tests",
			ParameterType = "query", DataType = "int", IsRequired = false)]
		public int? Offset { get; set; }

		/// <summary>
		/// Nullable like Offset, so null means no limit was sent.
		/// </summary>
		[ApiMember(Name = "Limit", Description = "The maximum number of tests to return",
			ParameterType = "query", DataType = "int", IsRequired = false)]
		public int? Limit { get; set; }

		[ApiMember(Name = "Filter", Description = "The filter expression to apply to the list of tests",
			ParameterType = "query", DataType = "string", IsRequired = false)]
		public string Filter { get; set; }
	}

	[Route("/api/v2/projects/{ProjectId}/tests/search", "POST", Summary =
		"Returns the list of tests in a project", Notes =
		"The authenticating user must have the <i>Read</i> privilege for the <i>Test Library</i>. " +
		"This method fully equivalent to GET method, but this one allows you to send large filter string.")]
	[EntityCodeSpecificRequest(EntityCode.Test)]
	public class RequestTestsAllPostV2 : IRequestAll, IProjectSpecificDto, IReturn<ResponseTestCollection>
	{
		[ApiMember(Name = "ProjectId", Description = "The ID of the project that contains tests",
			ParameterType = "path", DataType = "int", IsRequired = true)]
		public int ProjectId { get; set; }

		[ApiMember(Name = "Offset", Description = "The number of tests to skip before counting the returned tests",
			ParameterType = "query", DataType = "int", IsRequired = false)]
		public int? Offset { get; set; }

		[ApiMember(Name = "Limit", Description = "The maximum number of tests to return",
			ParameterType = "query", DataType = "int", IsRequired = false)]
		public int? Limit { get; set; }

		/// <summary>
		/// Has only a Description attribute, not the query ApiMember used by the GET request, which
		/// fits the notes' point about sending large filters.
		/// </summary>
		[Description("Filters description")]
		public string Filter { get; set; }
	}
	#endregion

	#region ResponseTestCollection

	/// <summary>
	/// Narrows the base collection response to tests; the two overrides add ApiMember documentation
	/// to the base members.
	/// </summary>
	public class ResponseTestCollection : CollectionResponseBase<ResponseTestSingle>
	{
		// Note: If you override a collection member, it must be an array, NOT an IEnumerable<T> since the dynamic webservice framework can't convert IEnumerable<T> back into actual objects for projects.
		[ApiMember(Name = "Metadata", Description = "Metadata about the test list",
			ParameterType = "body", DataType = "Metadata", IsRequired = true)]
		public override CollectionResponseMetadata Metadata { get; set; }

		[ApiMember(Name = "Results", Description = "An array of tests",
			ParameterType = "body", DataType = "List", IsRequired = true)]
		public override ResponseTestSingle[] Results { get; set; }
	}
	#endregion

	#region SupportingClasses

	/// <summary>
	/// Seq carries the step's ordinal position as its own field, separate from where the step sits
	/// in the array.
	/// </summary>
	public class RequestTestStep
	{
		[ApiMember(Name = "ExpectedResult", Description = "Describes the expected outcome of the actions a tester performs during the step. Can contain an HTML markup",
			ParameterType = "body", DataType = "string", IsRequired = true)]
		public string ExpectedResult { get; set; }

		[ApiMember(Name = "IsStoppedOnFail", Description = "Specifies whether the test will stop if the step fails",
			ParameterType = "body", DataType = "bool", IsRequired = true)]
		public bool IsStoppedOnFail { get; set; }

		[ApiMember(Name = "Seq", Description = "The ordinal number of the step in the test",
			ParameterType = "body", DataType = "int", IsRequired = true)]
		public int Seq { get; set; }

		[ApiMember(Name = "Step", Description = "Describes instructions for a tester to follow during the step. Can contain an HTML markup",
			ParameterType = "body", DataType = "string", IsRequired = true)]
		public string Step { get; set; }

		[ApiMember(Name = "StepCriteria", Description = "Additional step data",
			ParameterType = "body", DataType = "string", IsRequired = false)]
		public string StepCriteria { get; set; }

		/// <summary>
		/// Nullable, so a step can leave it out.
		/// </summary>
		[ApiMember(Name = "CallToTestId", Description = "The ID of the test to call",
			ParameterType = "body", DataType = "int", IsRequired = true)]
		public int? CallToTestId { get; set; }

		/// <summary>
		/// Each element is a TestParamsDto nested in TestParams. The description calls the set a
		/// name-to-value dictionary, but it is carried as an array.
		/// </summary>
		[ApiMember(Name = "CallToTestParams", Description = "Represents a dictionary of parameter's values accessed by names",
			ParameterType = "body", DataType = "TestParamsDto[]", IsRequired = true)]
		public TestParams.TestParamsDto[] CallToTestParams { get; set; }
	}

	#endregion
}
