/*
 * Returns the database server's clock: once the base class has authenticated the request and
 * prepared the context, the handler runs one SQL query for local time, UTC time and their offset,
 * timing the work with a profiler. When the query gives no usable row, the web host's own clock
 * fills the same fields.
 */
using System.Linq;
using ZALNETIA.Core.Contracts.Manager;
using welvoDor.Service.Entity.DataObjects;
using welvoDor.Service.Entity.DTO.ServerProperties;
using ZALNETIA.Core.Contracts.Repository;
using welvoDor.Host.Security;
using welvoDor.Host.Security.Interfaces;
using welvoDor.Service.Contracts;
using welvoDor.Service.Profiler;
using ServiceStack.Configuration;

namespace welvoDor.Service.Services
{
    public class ServerPropertiesService : SecureRequestServiceBase
    {
        private readonly IPerfLogsManager _perfLogsManager;
        private readonly ICustomSQLRepository _customSQLRepository;

        public ServerPropertiesService(
            IBasicAuthenticator basicAuthenticator,
            IContextProvider contextProvider,
            IPerfLogsManager perfLogsManager,
            ICustomSQLRepository customSQLRepository) 
            : base(basicAuthenticator, contextProvider)
        {
            _perfLogsManager = perfLogsManager;
            _customSQLRepository = customSQLRepository;
        }

        public ServerProperties_GetServerPropertiesResponse Any(ServerProperties_GetServerProperties request)
        {
            var webMethodName = "ServerProperties_GetServerProperties";
            // The profiler is finished in finally, so its timing is recorded even when the query
            // or a cast throws.
            return ExecuteRequest(request, webMethodName, r =>
            {
                var profiler = new Profiler.Profiler(string.Format("{0}.{1}", "Service", webMethodName), r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    ServerProperty serverProperties = null;
                    // DATEDIFF(ss, GETDATE(), GETUTCDATE()) is UTC minus local in seconds, so a
                    // server at UTC+2 returns -7200 and one at UTC-5 returns 18000.
                    var sqlServerDateSql = "Select DATEDIFF(ss,GETDATE(),GETUTCDATE()) as OffsetInSecs, GETDATE() as LocalDate, GETUTCDATE() as UTCDate";
                    _customSQLRepository.RunSqlAndDoActionForRows(sqlServerDateSql, (row, columns) =>
                    {
                        // Empty rows are skipped; because each row overwrites serverProperties,
                        // the last non-empty row would win if several came back.
                        if (row == null || !row.Any())
                            return;
                        serverProperties = new ServerProperty
                        {
                            ServerLocalTime = (System.DateTime) row["LocalDate"],
                            ServerUTCTime = (System.DateTime) row["UTCDate"],
                            ServerOffsetInSecs = (int) row["OffsetInSecs"]
                        };
                    });
                    // The fallback keeps the SQL sign convention (UTC minus local), and the cast
                    // cuts the offset to whole seconds. Each clock value is read in a separate
                    // call, so the values can differ slightly.
                    if (serverProperties == null)
                    {
                        serverProperties = new ServerProperty
                        {
                            ServerLocalTime = System.DateTime.Now,
                            ServerUTCTime = System.DateTime.UtcNow,
                            ServerOffsetInSecs = (int)System.DateTime.UtcNow.Subtract(System.DateTime.Now).TotalSeconds
                        };
                    }

                    return new ServerProperties_GetServerPropertiesResponse { Result = serverProperties};
                }
                finally
                {
                    profiler.Finish();
                }
            });
        }
    }
}
