/*
 * Reads and writes automation schedule records for the caller's project through the late-bound
 * lormeTro.AutomationSchedules object created with Interaction.CreateObject. Every method first
 * turns the authentication data into a session from PersonManager, and most set the session's
 * EntityCode before calling the business object. Loaded rows come back as recordsets that
 * Utilities.FillObjectFromRS copies into AutomationSchedule objects, while Add and Update map the
 * object's fields back onto the business object. Reads, deletes and updates are limited to rows
 * whose ProjId matches the session's ProjId. LoadTestsByTimeSpan also calls Update to clear a
 * run-now marker on the rows it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualBasic;

namespace zenriVia.Application.ManagementObjects
{
    public class AutomationScheduleManager
    {
        /// <summary>
        /// Function Load gets one AutomationSchedule by its id
        /// </summary>
        static public DataObjects.AutomationSchedule Load(DataObjects.AuthenticationData AuthenticationData, Int32 AutomationScheduleId)
        {
            dynamic ses = PersonManager.GetSession(AuthenticationData);
            ses["EntityCode"] = "AutomationSchedules";

            DataObjects.AutomationSchedule objAutomationSchedule = new DataObjects.AutomationSchedule();

            // An id of 0 skips the query and returns a new, unfilled AutomationSchedule rather
            // than throwing.
            if (AutomationScheduleId != 0)
            {
                dynamic objPsBusinss = Interaction.CreateObject("lormeTro.AutomationSchedules");
                dynamic objAutomationScheduleRS;
                String Where = String.Format("AutomationScheduleId={0}", AutomationScheduleId);

                // The first query matches on id alone, so a missing record can be told apart from
                // one that belongs to another project.
                objAutomationScheduleRS = objPsBusinss.Load(Session: ses, Where: Where);
                if (objAutomationScheduleRS.EOF != true)
                {
                    // The owning project id is kept for the rights message: a row with ProjId 7
                    // read through a session whose ProjId is 3 is found here, the filter below
                    // then leaves no row, and the LoadException names project 7.
                    Int32 ProjIdUser = ((Int32)(objAutomationScheduleRS["ProjId"]).Value);
                    // Filtering the loaded recordset by the session's ProjId narrows it to the
                    // caller's project without a second query, and EOF after the filter means the
                    // row belongs to another project.
                    objAutomationScheduleRS.Filter = String.Format("AutomationScheduleId={0} AND ProjId={1}", AutomationScheduleId, ses["ProjId"]);
                    if (objAutomationScheduleRS.EOF != true)
                    {
                        Object objTarget = objAutomationSchedule;
                        // FillObjectFromRS takes the target as a ref Object, so the schedule is
                        // passed through an Object variable and cast back afterwards.
                        Utilities.FillObjectFromRS(ref objTarget, ref objAutomationScheduleRS);
                        objAutomationSchedule = (DataObjects.AutomationSchedule)objTarget;
                    }
                    else
                    {
                        throw new Exceptions.LoadException(string.Format(My.Resources.MessageStrings.UserHaveNotRightsMessage, "Automation schedules", ProjIdUser));
                    }
                }
                else
                {
                    throw new Exceptions.LoadException(string.Format(My.Resources.MessageStrings.NotFoundMessage, "automation schedule item"));
                }
            }

            return objAutomationSchedule;
        }

        /// <summary>
        /// Returns one page of the caller's project schedules that match an XML condition, ordered
        /// by Sorting, and an empty array rather than null when nothing matches or the page number
        /// is past the last page.
        /// </summary>
        static public DataObjects.AutomationSchedule[] LoadByCriteria(DataObjects.AuthenticationData AuthenticationData, String strXML, String Sorting, Int32 PageSize, Int32 PageNumber)
        {
            DataObjects.AutomationSchedule[] arrAutomationSchedule = null;

            dynamic ses = PersonManager.GetSession(AuthenticationData);
            ses["EntityCode"] = "AutomationSchedules";
            String strWhere = Utilities.TryToParseCondition(strXML, Sorting, PageSize, PageNumber, new DataObjects.AutomationSchedule());

            dynamic objPsBusinss = Interaction.CreateObject("lormeTro.AutomationSchedules");
            // The parsed condition is wrapped in parentheses so that an OR inside it cannot get
            // around the ProjId restriction.
            String Where = String.Format("({0}) AND ProjId={1}", strWhere, ses["ProjId"]);
            List<DataObjects.AutomationSchedule> ltstAutomationSchedule = new List<DataObjects.AutomationSchedule>();
            dynamic objAutomationScheduleRS;
            DataObjects.AutomationSchedule objAutomationSchedule;

            objAutomationScheduleRS = objPsBusinss.Load(Session: ses, Where: Where, OrderBy: Sorting);
            if (objAutomationScheduleRS.RecordCount != 0)
            {
                // Setting PageSize first makes the page count check and AbsolutePage below work in
                // pages of the requested size.
                objAutomationScheduleRS.PageSize = PageSize;
                if (PageNumber <= Utilities.GetPageCount(objAutomationScheduleRS))
                {
                    // AbsolutePage puts the cursor on the first row of the requested page, and the
                    // counter i stops the loop after PageSize rows. With 25 rows, PageSize 10 and
                    // PageNumber 3, the cursor starts at row 21 and the loop reads 5 rows before
                    // EOF.
                    objAutomationScheduleRS.AbsolutePage = PageNumber;
                    Int32 i = 1;
                    while ((objAutomationScheduleRS.EOF != true) && (i <= PageSize))
                    {
                        objAutomationSchedule = new DataObjects.AutomationSchedule();
                        Object objTarget = objAutomationSchedule;
                        Utilities.FillObjectFromRS(ref objTarget, ref objAutomationScheduleRS);
                        objAutomationSchedule = (DataObjects.AutomationSchedule)objTarget;
                        ltstAutomationSchedule.Add(objAutomationSchedule);
                        i += 1;
                        objAutomationScheduleRS.MoveNext();
                    }
                }

            }

            arrAutomationSchedule = ltstAutomationSchedule.ToArray();

            return arrAutomationSchedule;
        }

        /// <summary>
        /// Inserts a new schedule for the session and returns whatever the business object's Add
        /// returns.
        /// </summary>
        static public Int32 Add(ref DataObjects.AuthenticationData AuthenticationData, ref DataObjects.AutomationSchedule AutomationSchedule)
        {
            Int32 affected;
            // A default-constructed DateTime (DateTime.MinValue) marks a date as unset, and such
            // dates are written as DBNull instead of the minimum date.
            DateTime DefaultDate = new DateTime();

            dynamic ses = PersonManager.GetSession(AuthenticationData);
            ses["EntityCode"] = "AutomationSchedules";
            ses["NotesEntityCode"] = "AutomationSchedules";
            dynamic objPsBusinss = Interaction.CreateObject("lormeTro.AutomationSchedules");

            affected = objPsBusinss.Add(Session: ses,
                AutomationTestItemId: AutomationSchedule.AutomationTestItemId,
                DateBegin: Interaction.IIf(DateTime.Compare(AutomationSchedule.DateBegin, DefaultDate) == 0,
                    DBNull.Value, AutomationSchedule.DateBegin),
                DateEnd: Interaction.IIf(DateTime.Compare(AutomationSchedule.DateEnd, DefaultDate) == 0,
                   DBNull.Value, AutomationSchedule.DateEnd),
                DaysRun: AutomationSchedule.DaysRun,
                TimeRun: AutomationSchedule.TimeRun,
                Status: AutomationSchedule.Status);

            return affected;
        }

        static public void Delete(DataObjects.AuthenticationData AuthenticationData, Int32 AutomationScheduleId)
        {
            dynamic ses = PersonManager.GetSession(AuthenticationData);
            ses["EntityCode"] = "AutomationSchedules";

            // An id of 0 is ignored without an error, while a nonzero id that is missing or
            // belongs to another project throws.
            if (AutomationScheduleId != 0)
            {
                dynamic objPsBusinss = Interaction.CreateObject("lormeTro.AutomationSchedules");
                dynamic objAutomationScheduleRS;
                // Loading with both id and ProjId confirms that the row belongs to the caller's
                // project before it is deleted.
                String Where = String.Format("AutomationScheduleId={0} AND ProjId={1}", AutomationScheduleId, ses["ProjId"]);
                objAutomationScheduleRS = objPsBusinss.Load(Session: ses, Where: Where);
                if (objAutomationScheduleRS.EOF != true)
                {
                    objPsBusinss.Delete(Session: ses, AutomationScheduleId: AutomationScheduleId);
                }
                else
                {
                    throw new Exceptions.zenriViaException(My.Resources.MessageStrings.InvalidAutomationScheduleId);
                }
            }
        }

        static public void Update(DataObjects.AuthenticationData AuthenticationData, DataObjects.AutomationSchedule AutomationSchedule)
        {
            dynamic ses = PersonManager.GetSession(AuthenticationData);
            ses["EntityCode"] = "AutomationSchedules";
            ses["NotesEntityCode"] = "AutomationSchedules";
            Int32 AutomationScheduleId = AutomationSchedule.AutomationScheduleId;
            DateTime DefaultDate = new DateTime();

            // A schedule whose id is 0 is not saved and no error is raised.
            if (AutomationScheduleId != 0)
            {
                dynamic objPsBusinss = Interaction.CreateObject("lormeTro.AutomationSchedules");
                dynamic objAutomationScheduleRS;

                // GetForUpdate fetches the row by id only, so the ProjId comparison below is what
                // stops rows of other projects from being changed.
                objAutomationScheduleRS = objPsBusinss.GetForUpdate(Session: ses, AutomationScheduleId: AutomationScheduleId);
                if (objAutomationScheduleRS.EOF != true)
                {
                    // A ProjId mismatch throws the same invalid-id message as a missing row.
                    if (objAutomationScheduleRS["ProjId"].Value != ses["ProjId"])
                    {
                        throw new Exceptions.zenriViaException(My.Resources.MessageStrings.InvalidAutomationScheduleId);
                    }

                    // Only these six fields are written back, so other fields of the object, such
                    // as RunASAP, are not stored.
                    objAutomationScheduleRS["AutomationTestItemId"].value = AutomationSchedule.AutomationTestItemId;
                    objAutomationScheduleRS["DateBegin"].value = Interaction.IIf(DateTime.Compare(AutomationSchedule.DateBegin, DefaultDate) == 0,
                        DBNull.Value, AutomationSchedule.DateBegin);
                    objAutomationScheduleRS["DateEnd"].value = Interaction.IIf(DateTime.Compare(AutomationSchedule.DateEnd, DefaultDate) == 0,
                        DBNull.Value, AutomationSchedule.DateEnd);
                    objAutomationScheduleRS["DaysRun"].value = AutomationSchedule.DaysRun;
                    objAutomationScheduleRS["TimeRun"].value = AutomationSchedule.TimeRun;
                    objAutomationScheduleRS["Status"].value = AutomationSchedule.Status;
                    // Validation runs after all fields are assigned and before Update, so it sees
                    // the final values.
                    Utilities.ValidateRecordset(ses, ref objAutomationScheduleRS);
                    objPsBusinss.Update(Session: ses, rs: objAutomationScheduleRS);
                }
                else
                {
                    throw new Exceptions.zenriViaException(My.Resources.MessageStrings.InvalidAutomationScheduleId);
                }
            }
        }

        /// <summary>
        /// Returns every schedule the business object reports for the host, automation type and
        /// date range, without paging and without setting EntityCode on the session.
        /// </summary>
        static public DataObjects.AutomationSchedule[] LoadTestsByTimeSpan(DataObjects.AuthenticationData AuthenticationData, String AutomationType, String AutomationHostName, DateTime StartDate, DateTime EndDate)
        {
            DataObjects.AutomationSchedule[] arrAutomationSchedule = null;

            var ses = PersonManager.GetSession(AuthenticationData);
            dynamic objPsBusinss = Interaction.CreateObject("lormeTro.AutomationSchedules");
            dynamic objAutomationScheduleRS;
            List<DataObjects.AutomationSchedule> ltstAutomationSchedule = new List<DataObjects.AutomationSchedule>();

            objAutomationScheduleRS = objPsBusinss.LoadTestsByTimeSpan(Session: ses, StartDate: StartDate, EndDate: EndDate, AutomationType: AutomationType, AutomationHostName: AutomationHostName);
            if (objAutomationScheduleRS.RecordCount != 0)
            {
                while (objAutomationScheduleRS.EOF != true)
                {
                    DataObjects.AutomationSchedule objAutomationSchedule = new DataObjects.AutomationSchedule();
                    Object objTarget = objAutomationSchedule;
                    Utilities.FillObjectFromRS(ref objTarget, ref objAutomationScheduleRS);
                    objAutomationSchedule = (DataObjects.AutomationSchedule)objTarget;
                    // The marker is looked for in the recordset's TimeRun value. A matching
                    // schedule has [RunNow] removed from its TimeRun, is saved through Update so
                    // the marker is cleared in storage, and is flagged RunASAP only in the
                    // returned object.
                    if (objAutomationScheduleRS["TimeRun"].Value.Contains("[RunNow]"))
                    {
                        objAutomationSchedule.TimeRun = objAutomationSchedule.TimeRun.Replace("[RunNow]", string.Empty);
                        // Update reloads the row and checks its ProjId against a session from the
                        // same authentication data, so a row outside the caller's project throws
                        // there and ends this whole load.
                        Update(AuthenticationData, objAutomationSchedule);
                        objAutomationSchedule.RunASAP = true;
                    }

                    ltstAutomationSchedule.Add(objAutomationSchedule);
                    objAutomationScheduleRS.MoveNext();
                }
            }

            arrAutomationSchedule = ltstAutomationSchedule.ToArray();

            return arrAutomationSchedule;
        }

        /// <summary>
        /// Runs the same query as LoadTestsByTimeSpan but with the session from
        /// GetSessionForAutomationScheduler, and only reports whether any row came back; no row is
        /// read into an object or changed.
        /// </summary>
        static public Boolean IsTestsByTimeSpanExist(DataObjects.AuthenticationData AuthenticationData, String AutomationType, String AutomationHostName, DateTime StartDate, DateTime EndDate)
        {
            Boolean notEmpty = false;
            var ses = PersonManager.GetSessionForAutomationScheduler(AuthenticationData);
            dynamic objPsBusinss = Interaction.CreateObject("lormeTro.AutomationSchedules");
            dynamic objAutomationScheduleRS;

            objAutomationScheduleRS = objPsBusinss.LoadTestsByTimeSpan(Session: ses, StartDate: StartDate,
                EndDate: EndDate, AutomationType: AutomationType, AutomationHostName: AutomationHostName);
            if (objAutomationScheduleRS.RecordCount != 0)
            {
                notEmpty = true;
            }
            return notEmpty;
        }
    }
}
