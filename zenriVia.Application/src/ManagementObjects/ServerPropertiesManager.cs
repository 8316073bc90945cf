/*
 * Reads the database server's local time, UTC time and the offset between them, using a QuickForms
 * COM object and the session found from the caller's authentication data. If the query returns no
 * row, the result is filled from this machine's clock instead.
 */
using System;
using zenriVia.Application.DataObjects;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace zenriVia.Application.ManagementObjects
{
    public class ServerPropertiesManager
    {
        public static ServerProperty GetProperty(AuthenticationData AuthenticationData)
        {
            object session = PersonManager.GetSession(AuthenticationData);
            dynamic quickforms = Interaction.CreateObject("lormeTro.QuickForms", "");

            // DATEDIFF counts seconds from local to UTC, so a server at UTC+2 gives -7200.
            var sql = "Select DATEDIFF(ss,GETDATE(),GETUTCDATE()) as OffsetInSecs, GETDATE() as LocalDate, GETUTCDATE() as UTCDate";

            dynamic ds = quickforms.RunDropDownSQL(Session: session, Sql: sql);

            var Result = new ServerProperty();

            if (Conversions.ToBoolean((object)ds.EOF))
            {
                Result.ServerLocalTime = DateTime.Now;
                Result.ServerUTCTime = DateTime.UtcNow;
                // Uses the same sign as the SQL offset. Rounding absorbs the small gap between the
                // two separate clock reads.
                Result.ServerOffsetInSecs = (int)Math.Round(DateTime.UtcNow.Subtract(DateTime.Now).TotalSeconds);
            }
            else
            {
                Result.ServerLocalTime = Conversions.ToDate((object)ds["LocalDate"].Value);
                Result.ServerUTCTime = Conversions.ToDate((object)ds["UTCDate"].Value);
                Result.ServerOffsetInSecs = Conversions.ToInteger((object)ds["OffsetInSecs"].Value);
            }
            return Result;
        }
    }
}
