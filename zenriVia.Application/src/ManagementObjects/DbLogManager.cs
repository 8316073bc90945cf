/*
 * Writes one error entry to the database log. The caller's session and the DbLog's source, number,
 * description and severity are passed to a COM component's WriteError.
 */
using Microsoft.VisualBasic;
using zenriVia.Application.My;
using zenriVia.Application.DataObjects;

namespace zenriVia.Application.ManagementObjects
{
    public class DbLogManager
    {
        public DbLogManager()
        {
        }

        public static void Add(AuthenticationData AuthenticationData, DbLog DbLog)
        {
            dynamic objSession = PersonManager.GetSession(AuthenticationData);

            // A new component instance is created on every call.
            dynamic objDbLog = Interaction.CreateObject("lormeTro.DbLogs");
            objDbLog.WriteError(
                Session: objSession,
                ErrSource: DbLog.ErrSource,
                ErrNumber: DbLog.ErrNumber,
                ErrDescription: DbLog.Description,
                SeverityCode: DbLog.SeverityCode
            );
        }
    }
}
