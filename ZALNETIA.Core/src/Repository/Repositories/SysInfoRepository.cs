/*
 * Reads server facts from the database: the highest version recorded in VersionLogs, the server's
 * current time, and the server's offset from UTC in hours. Each method opens a read connection,
 * runs raw SQL text and reads only the first row. The UTC offset is cached in static fields shared
 * by all instances, so after the first successful lookup no further query is made for it.
 */
namespace ZALNETIA.Core.Repository.Repositories
{
    using System;
    using ZALNETIA.Core.Contracts.Repository;
    using ServiceStack.OrmLite;
    using System.Data;

    public class SysInfoRepository : ISysInfoRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        /// <summary>
        /// Cached server offset in hours, shared across instances. It is meaningful only once
        /// haveCorrectDbServerTimeOffset is true.
        /// </summary>
        private static Double dbServerTimeOffset;
        private static bool haveCorrectDbServerTimeOffset;
        
        public SysInfoRepository(
            IConnectionProvider connectionProvider           
            )
        {
            _connectionProvider = connectionProvider;
        }
        public string GetDbVersion()
        {
            // Stays empty when VersionLogs has no rows.
            string version = string.Empty;
            using (IDbConnection db = _connectionProvider.GetReadConnection())
            {
                db.Open();
                IDbCommand cmd = db.CreateCommand();
                db.Exec(e =>
                {
                    cmd.CommandType = CommandType.Text;
                    // Sorting column by column in descending order puts the highest version in the
                    // first row.
                    cmd.CommandText = "SELECT TOP 1 * FROM VersionLogs ORDER BY Major DESC, Minor DESC, Revision DESC";
                    using (IDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // Formats the result as Major.Minor.Revision; for example, 4, 1 and 7
                            // give "4.1.7".
                            version = string.Format("{0}.{1}.{2}", reader["Major"].ToString(), reader["Minor"].ToString(), reader["Revision"].ToString());
                        }
                    }
                });
            }
            return version;
        }
        public DateTime GetDbDateTime()
        {
            DateTime dbDateTime = DateTime.MinValue;
            using (IDbConnection db = _connectionProvider.GetReadConnection())
            {
                db.Open();
                IDbCommand cmd = db.CreateCommand();
                db.Exec(e =>
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "SELECT getdate();";
                    using (IDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // The value is parsed from its string form. A failed parse sets
                            // dbDateTime to DateTime.MinValue, the same result as an empty reader.
                            DateTime.TryParse(reader[0].ToString(), out dbDateTime);
                        }
                    }
                });
            }
            return dbDateTime;
        }
        public double GetDbDateTimeOffset()
        {
            // Once a lookup has succeeded, the cached value is returned without touching the
            // database.
            if (haveCorrectDbServerTimeOffset)
            {
                return dbServerTimeOffset;
            }
            int dateTimeOffsetInMinutes = 0;
            try
            {

                using (IDbConnection db = _connectionProvider.GetReadConnection())
                {
                    db.Open();
                    IDbCommand cmd = db.CreateCommand();
                    db.Exec(e =>
                    {
                        cmd.CommandType = CommandType.Text;
                        // Gives the difference in minutes between the server's local time and UTC;
                        // a server at UTC+5:30 returns 330.
                        cmd.CommandText = "SELECT DateDiff(n,getutcdate(),getdate())";
                        using (IDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                // An unparsable value leaves the offset at 0, and that 0 is then
                                // cached as correct.
                                int.TryParse(reader[0].ToString(), out dateTimeOffsetInMinutes);
                            }
                        }
                    });
                }
            }
            catch
            {
                // if this fails later on, we return the client-local means of getting the dbtimezone offset as a guess instead of a crash
                TimeSpan clientTimeZoneOffset = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
                // On any failure, the client machine's own offset in hours is returned and nothing
                // is cached, so the next call queries again.
                return clientTimeZoneOffset.TotalMinutes / 60d;
            }
            // Converts minutes to hours: 330 / 60 = 5.5.
            dbServerTimeOffset = ((double)dateTimeOffsetInMinutes) / 60d;
            haveCorrectDbServerTimeOffset = true;
            return dbServerTimeOffset;
        }
    }
}
