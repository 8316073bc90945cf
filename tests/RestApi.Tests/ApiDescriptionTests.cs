/*
 * Checks, without credentials, that the REST service describes its routes through both the Swagger
 * 1.x resource listing and a Swagger 2.0 document.
 */
using Backend.Tests;
using Xunit;

namespace RestApi.Tests
{
	[Collection("REST API")]
	public class ApiDescriptionTests
	{
		private readonly RunningProgram _restApi;

		public ApiDescriptionTests(RestApiPrograms programs)
		{
			_restApi = programs.RestApi;
		}

		/// <summary>The resource list of Swagger 1.x and the Swagger 2.0 document describe the API's routes.</summary>
		[Fact]
		public void ApiIsDescribed()
		{
			var resources = _restApi.Send("GET", "/resources", null, null);
			Assert.Equal(200, resources.Status);
			Assert.Contains("\"/resource/api\"", resources.Body);

			// The resource list points to "/resource/api", which is fetched next and must mention
			// the projects route.
			var api = _restApi.Send("GET", "/resource/api", null, null);
			Assert.Equal(200, api.Status);
			Assert.Contains("\"/api/v1/projects\"", api.Body);

			var swagger = _restApi.Send("GET", "/swagger-2.0", null, null);
			Assert.Equal(200, swagger.Status);
			Assert.Contains("\"swagger\":\"2.0\"", swagger.Body);
			Assert.Contains("\"/api/v1/projects\"", swagger.Body);
		}
	}
}
