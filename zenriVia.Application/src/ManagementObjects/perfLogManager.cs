/*
 * Records one performance log entry by passing a PerfLog's begin time, end time and task to the
 * lormeTro.PerfLogs COM object under the caller's session.
 */
using Microsoft.VisualBasic;
using zenriVia.Application.DataObjects;

namespace zenriVia.Application.ManagementObjects
{
    public class PerfLogManager
    {
        public static void Add(AuthenticationData AuthenticationData, PerfLog PerfLog)
        {
            dynamic UserSession;
            UserSession = PersonManager.GetSession(AuthenticationData);

            dynamic PerfLogs;
            PerfLogs = Interaction.CreateObject("lormeTro.PerfLogs");
            PerfLogs.Add(UserSession, PerfLog.BeginDateTime, PerfLog.EndDateTime, PerfLog.Task);
        }
    }
}
