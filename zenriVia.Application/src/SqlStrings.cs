/*
 * SQL text and stored procedure names.
 */
namespace zenriVia.Application
{
	public class SqlStrings
	{
		// Methods
		public SqlStrings()
		{
		}

		/// <summary>
		/// Parameters bind positionally in order. DateAdd unit n is minutes, so passing -15 counts
		/// rows from the last 15 minutes.
		/// </summary>
		public const string GetLastAuthFailed = "SELECT Count(*) FROM DBLogs WHERE UserId=? And AppCode=? And ProjId=? And Description = ? And DateCreated > DateAdd(n,?,getdate())";
		public const string AddPerfLogs = "sp_Add_PerfLogs";
		public const string AddDBLogs = "sp_Add_DBLogs";
	}
}
