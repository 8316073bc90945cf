using Xunit;

namespace Common.Tests
{
	/// <summary>The Jira connector's log (/api/ui/log/connectdblog of InternalAPI) as a department without an
	/// integration sees it, in the account's session behind the department switch.</summary>
	[Collection("Common")]
	public class ConnectorLogTests
	{
		private readonly CommonPrograms _programs;

		public ConnectorLogTests(CommonPrograms programs)
		{
			_programs = programs;
		}

		/// <summary>A department without connections has no connector log rows, listed or exported to CSV (its header
		/// only); a period that is no date gets the request's binding error.</summary>
		[Fact]
		public void TheConnectorLogOfADepartmentWithoutConnectionsIsEmpty()
		{
			var log = _programs.SendInternal("GET", "/api/ui/log/connectdblog", null, 200);
			Assert.Equal(0, (int)log["Metadata"]["ResultSet"]["Total"]);
			Assert.Empty(log["Results"]);

			var csv = _programs.InternalApi.Send("GET", "/api/ui/log/connectdblog?OutputFormat=Csv", null, null, cookies: _programs.Internal);
			Assert.Equal(200, csv.Status);
			Assert.Equal("DateCreated,InternalEntityType,ConnectId,InternalProjectId,InternalEntityCode,InternalSubEntityCode,InternalId," +
				"ExternalProject,ExternalEntityCode,ExternalId,LinkedItemId,LogLevel,Message,Details", csv.Body.Trim());

			Assert.StartsWith("Unable to bind 'DateFrom' of ConnectDbLogGetAllRequest from 'yesterday'",
				(string)_programs.SendInternal("GET", "/api/ui/log/connectdblog?DateFrom=yesterday", null, 400)["errors"][0]["message"]);
		}
	}
}
