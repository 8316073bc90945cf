using System.Diagnostics;
using Xunit;

namespace Backend.Tests
{
	/// <summary>Runs one SQL statement on the test database through psql and gives back its unaligned output.</summary>
	public static class Database
	{
		public static string Psql(string sql)
		{
			var start = new ProcessStartInfo("psql", "-h 127.0.0.1 -U backend -d backend -qAtX -v ON_ERROR_STOP=1 -c \"" + sql.Replace("\"", "\\\"") + "\"")
			{
				UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
			};
			start.EnvironmentVariables["PGPASSWORD"] = "backend";
			using (var psql = Process.Start(start))
			{
				var output = psql.StandardOutput.ReadToEnd();
				var error = psql.StandardError.ReadToEnd();
				psql.WaitForExit();
				Assert.True(psql.ExitCode == 0, error);
				return output.Trim();
			}
		}
	}
}
