/*
 * Returns the database server's current time without querying it on every call. It asks the server
 * once and stores the gap between the local clock and the server clock. Later calls subtract that
 * gap from the local time.
 */
using BatchJobs.Common.Interfaces;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Linq;

namespace BatchJobs.Common
{
    public class ServerDateTimeHelper : IServerDateTimeHelper
    {
        private readonly ICustomSQLRepository _customSQLRepository;
        private TimeSpan _dateDiff;

        public ServerDateTimeHelper(ICustomSQLRepository customSQLRepository)
        {
            _customSQLRepository = customSQLRepository;
        }

        public DateTime GetDate()
        {
            // A zero gap is the unset value, so a server clock that matches exactly, or a failed
            // query or parse, causes the query to run again on the next call.
            if (_dateDiff == default(TimeSpan))
            {
                var queryResults = _customSQLRepository.GetStringsWithSQL("SELECT GETDATE()", null).ToList();
                if (queryResults.Count != 0 && DateTime.TryParse(queryResults[0], out var sqlServerDbTime))
                {
                    // Example: local 10:00:05 and server 10:00:00 give a 5-second gap, so a later
                    // local 11:00:05 returns 11:00:00.
                    _dateDiff = DateTime.Now - sqlServerDbTime;
                }
            }
            return DateTime.Now - _dateDiff;
        }
    }
}
