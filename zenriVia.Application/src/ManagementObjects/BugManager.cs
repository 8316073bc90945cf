/*
 * Reads and writes bug records through late-bound business objects that are created by ProgID and
 * driven through a session object from PersonManager.GetSession. Each operation sets entity and
 * form codes on the session, calls a business method by name, and reads ByRef results back out of
 * the argument array it passed. Update checks that a bug exists and belongs to the session's
 * ProjId before saving it. Add sends every bug field as a named argument and copies the returned
 * values back into the Bug. GetStatuses reads lookup codes, and UpdateFields hands a field list to
 * Utilities.UpdateEntityFields.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using zenriVia.Application.DataObjects;
using zenriVia.Application.My.Resources;
using System;
using System.Collections.Generic;

namespace zenriVia.Application.ManagementObjects
{
    /// <summary>
    /// Binds the shared manager base to the "Bugs" entity, the "BugId" key and the "Defect" label.
    /// The bug-specific operations call the late-bound business objects directly.
    /// </summary>
    public class BugManager : CustomBaseManager<Bug>
    {
        /// <summary>
        /// Written to the session as EntityCode, NotesEntityCode and FormName before each business
        /// call, and passed to UpdateEntityFields as the entity code.
        /// </summary>
        public const string MyEntityCode = "Bugs";
        /// <summary>
        /// Used as the named key argument of GetForUpdate and as the key column name for
        /// UpdateEntityFields.
        /// </summary>
        private const string PkFieldName = "BugId";

        /// <summary>
        /// Passes the entity factory through to the base.
        /// </summary>
        public BugManager(zenriVia.Application.EntityFactory.IEntityFactory<Bug> entityFactory) : base("Bugs", PkFieldName, "Defect", entityFactory) { }

        public BugManager() : base("Bugs", PkFieldName, "Defect") { }

        /// <summary>
        /// Creates a new business object on every call. Add creates one with the same ProgID itself
        /// instead of calling this method.
        /// </summary>
        protected override object GetBusinessObject()
        {
            return Interaction.CreateObject("lormeTro.Bugs", "");
        }

        /// <summary>
        /// Does nothing when BugId is 0. Otherwise it loads the record, checks access, fills the
        /// recordset from Bug and saves it. A missing record and a record from another project both
        /// raise InvalidBugId.
        /// </summary>
        public void Update(AuthenticationData AuthenticationData, Bug Bug, bool SendEmailAlert)
        {
            object loS = PersonManager.GetSession(AuthenticationData);

            NewLateBinding.LateIndexSet(loS, new object[] { "EntityCode", MyEntityCode }, null);
            NewLateBinding.LateIndexSet(loS, new object[] { "NotesEntityCode", MyEntityCode }, null);
            NewLateBinding.LateIndexSet(loS, new object[] { "FormName", MyEntityCode }, null);

            // With alerts turned off, the session's Email entry is cleared before the business
            // call reads the session.
            if (!SendEmailAlert)
                NewLateBinding.LateIndexSet(loS, new object[] { "Email", null }, null);

            if (Bug.BugId != 0)
            {
                object loBL = GetBusinessObject();
                int lnId = Bug.BugId;

                // Both entries are copied back (copyBack true), so after the call args holds
                // whatever the callee assigned to its ByRef parameters. The next two lines re-read
                // the session and the key from it.
                var args = new object[] { loS, lnId };
                object loRs = NewLateBinding.LateGet(loBL, null, "GetForUpdate", args, new string[] { "Session", PkFieldName }, null, new bool[] { true, true });
                loS = args[0];
                lnId = (int)Conversions.ChangeType(args[1], typeof(int));
                //END: Load existing record.

                var EOF = NewLateBinding.LateGet(loRs, null, "EOF", new object[] { }, null, null, null);
                // A recordset that is not at EOF means a row with this BugId was found.
                if (Conversions.ToBoolean(Operators.NotObject(EOF)))
                {
                    //Check that the user has access to the Project associated to this Bug
                    var HaveBugAccess = NewLateBinding.LateGet(NewLateBinding.LateIndexGet(loRs, new object[] { "ProjId" }, null), null, "Value", new object[] { }, null, null, null);
                    // The bug's stored ProjId must equal the session's ProjId. For example, a bug
                    // in project 5 updated from a session in project 8 throws here, before any
                    // field is written.
                    if (Operators.ConditionalCompareObjectNotEqual(HaveBugAccess, NewLateBinding.LateIndexGet(loS, new object[] { "ProjId" }, null), false))
                    {
                        throw new Exceptions.zenriViaException(MessageStrings.InvalidBugId);
                    }
                    // The recordset is filled from Bug before validation. ValidateRecordset takes
                    // the recordset by ref and may replace it, and Update then receives that
                    // version.
                    Utilities.FillRSFromObject(loRs, Bug);
                    Utilities.ValidateRecordset(loS, ref loRs);

                    args = new object[] { loS, loRs, SendEmailAlert };
                    // The call's return value is ignored. The session and recordset are read back
                    // from args afterwards.
                    NewLateBinding.LateCall(loBL, null, "Update", args, new string[] { "Session", "rs", "blnSendAlert" }, null, new bool[] { true, true, true }, true);
                    loS = args[0];
                    loRs = args[1];
                    SendEmailAlert = (bool)Conversions.ChangeType(args[2], typeof(bool));
                }
                else
                {
                    throw new Exceptions.zenriViaException(MessageStrings.InvalidBugId);
                }
            }
        }

        /// <summary>
        /// Inserts a new bug and returns the value of the business object's Add call, converted to
        /// int. NewNotes goes in as RecentNote. Fields changed by the callee are written back into
        /// the passed Bug.
        /// </summary>
        public int Add(AuthenticationData AuthenticationData, Bug Bug, bool SendEmailAlert, string NewNotes = null)
        {
            object loS = PersonManager.GetSession(AuthenticationData);

            NewLateBinding.LateIndexSet(loS, new object[] { "EntityCode", MyEntityCode }, null);
            NewLateBinding.LateIndexSet(loS, new object[] { "NotesEntityCode", MyEntityCode }, null);
            NewLateBinding.LateIndexSet(loS, new object[] { "FormName", MyEntityCode }, null);

            if (!SendEmailAlert)
                NewLateBinding.LateIndexSet(loS, new object[] { "Email", null }, null);

            //get the record set
            object loBL = Interaction.CreateObject("lormeTro.Bugs", "");

            // Key 0 is used to request a recordset for a new record. Only the session is copied
            // back (copyBack is true, false).
            var getArgs = new object[] { loS, 0 };
            var loRs = NewLateBinding.LateGet(loBL, null, "GetForUpdate", getArgs, new string[] { "Session", PkFieldName }, null, new bool[] { true, false });
            loS = getArgs[0];
            var loBL2 = loBL;
            bool HasCustomFields = false;

            // HasCustomFields becomes true as soon as one custom field is non-empty. For example,
            // ["", "x"] gives true and ["", ""] gives false. It is sent as ValidateCustomFields.
            foreach (var field in Bug.CustomFields)
            {
                if (!string.IsNullOrEmpty(field))
                {
                    HasCustomFields = true;
                    break;
                }
            }
            Utilities.FillRSFromObject(loRs, Bug);
            Utilities.ValidateRecordset(loS, ref loRs);

            // An unset date (default(DateTime)) is sent as null rather than as its value. For
            // example, an EstStart that was never assigned is passed as null, while a real date is
            // passed unchanged.
            var args = new object[] { loS, Bug.Title, Bug.SeverityCode, Bug.PriorityCode, Bug.SoftwareVersionCode, Bug.HowFoundCode, Bug.ModuleCode, Bug.FunctionalAreaCode, Bug.IssueCode, Bug.AssigneeUserId, Bug.Description, Bug.StepsToRepro, Bug.ExpectedResults, Bug.FolderId, Bug.ResolutionCode, Bug.Resolution, Bug.OriginalId, Bug.OwnerUserId, Bug.TypeCode, Bug.OriginCode, Bug.StatusCode, Bug.TestCaseId, NewNotes, Utilities.ShiftCustomFields(Bug.CustomFields), Bug.EstHrs, Interaction.IIf(DateTime.Compare(Bug.EstStart, default(DateTime)) == 0, null, Bug.EstStart), Interaction.IIf(DateTime.Compare(Bug.EstFinish, default(DateTime)) == 0, null, Bug.EstFinish), Bug.PctComplete, Bug.ActHrs, Interaction.IIf(DateTime.Compare(Bug.ActStart, default(DateTime)) == 0, null, Bug.ActStart), Interaction.IIf(DateTime.Compare(Bug.ActFinish, default(DateTime)) == 0, null, Bug.ActFinish), Bug.EstHrsRemaining, Bug.ActualResults, HasCustomFields };
            // Names line up with args by position (34 each), and several differ from the Bug
            // property names: AssigneeUserId is sent as AssignedTo, OriginalId as OriginalID,
            // NewNotes as RecentNote and CustomFields as Customs. Adding a field means inserting
            // it at the same index in args, argNames and copyBack.
            var argNames = new string[] { "Session", "Title", "SeverityCode", "PriorityCode", "SoftwareVersionCode", "HowFoundCode", "ModuleCode", "FunctionalAreaCode", "IssueCode", "AssignedTo", "Description", "StepsToRepro", "ExpectedResults", "FolderId", "ResolutionCode", "Resolution", "OriginalID", "OwnerUserId", "TypeCode", "OriginCode", "StatusCode", "TestCaseId", "RecentNote", "Customs", "EstHrs", "EstStart", "EstFinish", "PctComplete", "ActHrs", "ActStart", "ActFinish", "EstHrsRemaining", "ActualResults", "ValidateCustomFields" };
            // False at indexes 23 (Customs), 25–26 (EstStart, EstFinish) and 29–30 (ActStart,
            // ActFinish). Those are exactly the entries not read back below, so the flags and the
            // read-back lines must change together.
            var copyBack = new bool[] { true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, false, true, false, false, true, true, false, false, true, true, true };
            var ret = NewLateBinding.LateGet(loBL2, null, "Add", args, argNames, null, copyBack);
            loS = args[0];
            // Each read-back index must match the position of the value in args. For example,
            // args[9] maps back to AssigneeUserId and args[24] to EstHrs.
            Bug.Title = (string)Conversions.ChangeType(args[1], typeof(string));
            Bug.SeverityCode = (string)Conversions.ChangeType(args[2], typeof(string));
            Bug.PriorityCode = (string)Conversions.ChangeType(args[3], typeof(string));
            Bug.SoftwareVersionCode = (string)Conversions.ChangeType(args[4], typeof(string));
            Bug.HowFoundCode = (string)Conversions.ChangeType(args[5], typeof(string));
            Bug.ModuleCode = (string)Conversions.ChangeType(args[6], typeof(string));
            Bug.FunctionalAreaCode = (string)Conversions.ChangeType(args[7], typeof(string));
            Bug.IssueCode = (string)Conversions.ChangeType(args[8], typeof(string));
            Bug.AssigneeUserId = (int)Conversions.ChangeType(args[9], typeof(int));
            Bug.Description = (string)Conversions.ChangeType(args[10], typeof(string));
            Bug.StepsToRepro = (string)Conversions.ChangeType(args[11], typeof(string));
            Bug.ExpectedResults = (string)Conversions.ChangeType(args[12], typeof(string));
            Bug.FolderId = (int)Conversions.ChangeType(args[13], typeof(int));
            Bug.ResolutionCode = (string)Conversions.ChangeType(args[14], typeof(string));
            Bug.Resolution = (string)Conversions.ChangeType(args[15], typeof(string));
            Bug.OriginalId = (int)Conversions.ChangeType(args[16], typeof(int));
            Bug.OwnerUserId = (int)Conversions.ChangeType(args[17], typeof(int));
            Bug.TypeCode = (string)Conversions.ChangeType(args[18], typeof(string));
            Bug.OriginCode = (string)Conversions.ChangeType(args[19], typeof(string));
            Bug.StatusCode = (string)Conversions.ChangeType(args[20], typeof(string));
            Bug.TestCaseId = (int)Conversions.ChangeType(args[21], typeof(int));
            NewNotes = (string)Conversions.ChangeType(args[22], typeof(string));
            Bug.EstHrs = (decimal)Conversions.ChangeType(args[24], typeof(decimal));
            Bug.PctComplete = (int)Conversions.ChangeType(args[27], typeof(int));
            Bug.ActHrs = (decimal)Conversions.ChangeType(args[28], typeof(decimal));
            Bug.EstHrsRemaining = (decimal)Conversions.ChangeType(args[31], typeof(decimal));
            Bug.ActualResults = (string)Conversions.ChangeType(args[32], typeof(string));
            HasCustomFields = (bool)Conversions.ChangeType(args[33], typeof(bool));

            return Conversions.ToInteger(ret);

        }

        /// <summary>
        /// Returns an empty list when the lookup-state load returns no rows. Otherwise it returns
        /// the Code of every row in the drop-down recordset, in order.
        /// </summary>
        public List<string> GetStatuses(AuthenticationData AuthenticationData)
        {
            //statuses
            var loGBL = Interaction.CreateObject("lormeTro.Grids", "");
            var loQFBL = Interaction.CreateObject("lormeTro.QuickForms", "");
            var ObjectToReturn = new List<string>();

            //Build the session object
            var loS = PersonManager.GetSession(AuthenticationData);
            NewLateBinding.LateIndexSet(loS, new object[] { "EntityCode", MyEntityCode }, null);
            NewLateBinding.LateIndexSet(loS, new object[] { "NotesEntityCode", MyEntityCode }, null);

            object[] args;
            //Get the recordset of current lookup field states
            args = new object[] { loS, Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject("UserId=0 AND ProjId=", NewLateBinding.LateIndexGet(loS, new object[] { "ProjId" }, null)), " AND FormName='Bugs' And ("), NewLateBinding.LateGet(loGBL, null, "GetStatusFilter", new object[] { }, null, null, null)), ")") };
            var loILRS = NewLateBinding.LateGet(loGBL, null, "Load", args, new string[] { "Session", "Where" }, null, new bool[] { true, false });
            loS = args[0];
            var loRS = loILRS;
            //Get the recordset of current lookup fields
            var HasRS = NewLateBinding.LateGet(loRS, null, "EOF", new object[] { }, null, null, null);
            if (Conversions.ToBoolean(Operators.NotObject(HasRS)))
            {
                // The loaded lookup states are passed to GetDropDownRecordset, and both arguments
                // are copied back.
                args = new object[] { loS, loILRS };
                var loPLRS = NewLateBinding.LateGet(loQFBL, null, "GetDropDownRecordset", args, null, null, new bool[] { true, true });
                loS = args[0];
                loRS = args[1];
                var loPLRS2 = loPLRS;

                //iterate the lookups data
                while (Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(loPLRS2, null, "EOF", new object[] { }, null, null, null))))
                {
                    // Appending each row's Code Value to null produces its string form.
                    ObjectToReturn.Add(Conversions.ToString(Operators.ConcatenateObject(null, NewLateBinding.LateGet(NewLateBinding.LateIndexGet(loPLRS2, new object[] { "Code" }, null), null, "Value", new object[] { }, null, null, null))));
                    // MoveNext moves to the next row. Without it the loop would never reach EOF.
                    NewLateBinding.LateCall(loPLRS2, null, "MoveNext", new object[] { }, null, null, null, true);
                }
            }
            return ObjectToReturn;
        }

        /// <summary>
        /// Static method to update project fields
        /// </summary>
        /// <param name="AppCode"></param>
        /// <param name="Bug"></param>
        /// <param name="FieldsNames"></param>
        public static void UpdateFields(string AppCode, BugForUpdate Bug, List<string> FieldsNames)
        {
            // Passes the Bugs entity code, the BugId key name and the bug's own BugId, so the
            // update is aimed at that single record.
            Utilities.UpdateEntityFields(AppCode, Bug, FieldsNames, MyEntityCode, PkFieldName, Bug.BugId);
        }
    }
}
