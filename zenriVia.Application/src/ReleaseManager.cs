/*
 * Adds and updates release, iteration and build records by driving a COM business object created
 * from a ProgID, so every field, method and recordset column is reached by late binding. Add and
 * Update each get a session dictionary for the caller, tag it with the Releases entity code, and
 * clear its Email entry when no alert is wanted. Both load a recordset with GetForUpdate, fill and
 * validate it from the Release, and run CheckTypes, which checks the parent of a child record and
 * copies data down from it. Add then calls the component's Add, and for a top-level release it
 * saves the new row's own id as its ReleaseId. Update rejects a missing row or a row from another
 * project before saving. After each late-bound call, an argument flagged in the copy-back array
 * may have been replaced by the callee, so the session variable is read back from the argument
 * array.
 */
using System;
using System.Security;
using System.Web;
using System.Data;
using System.Runtime.CompilerServices;
using zenriVia.Application.DataObjects;
using zenriVia.Application.Exceptions;
using zenriVia.Application.ManagementObjects;
using zenriVia.Application.My.Resources;
using zenriVia.Application.EntityFactory;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;




namespace zenriVia.Application
{
    namespace ManagementObjects
    {
        /// <summary>
        /// Manages Release records (releases, iterations and builds) through the late-bound
        /// business component "lormeTro.Releases". Every call passes a session dictionary, and
        /// the component may hand back a replaced one through the copy-back flags.
        /// </summary>
        public class ReleaseManager : CustomBaseManager<Release>
        {
            /// <summary>
            /// Entity code handed to the base class by the factory constructor; the parameterless
            /// constructor passes the same text as a literal.
            /// </summary>
            public const string MyEntityCode = "Releases";
            /// <summary>
            /// Named argument the component's GetForUpdate expects for the key, and also the
            /// recordset column CheckTypes reads to get the parent's own id.
            /// </summary>
            private const string PkFieldName = "Id";
            public ReleaseManager(IEntityFactory<Release> entityFactory) : base(zenriVia.Application.ManagementObjects.ReleaseManager.MyEntityCode, "Id", "Release", entityFactory)
            {
            }

            public ReleaseManager() : base("Releases", "Id", "Release")
            {
            }

            /// <summary>
            /// Returns a new component instance on each call; Add and Update create one and reuse
            /// it for every later call in that operation, CheckTypes included.
            /// </summary>
            protected override object GetBusinessObject()
            {
                return Interaction.CreateObject("lormeTro.Releases", "");
            }

            /// <summary>
            /// Creates a record and returns the id the component assigned; NewNotes is passed to
            /// the component as RecentNote, and SendEmailAlert decides both the Email session entry
            /// and the blnSendAlert argument of the follow-up Update.
            /// </summary>
            public int Add(AuthenticationData AuthenticationData, Release Release, bool SendEmailAlert, string NewNotes = null)
            {
                object dctSession = RuntimeHelpers.GetObjectValue(ManagementObjects.PersonManager.GetSession(AuthenticationData));
                // The same three session keys are set in Add and Update, so the component treats
                // the record, its notes and its form as Releases.
                NewLateBinding.LateIndexSet(dctSession, new object[]
                                                        {
                                                            "EntityCode",
                                                            EntityNames.Releases
                                                        }, null);
                NewLateBinding.LateIndexSet(dctSession, new object[]
                                                        {
                                                            "NotesEntityCode",
                                                            EntityNames.Releases
                                                        }, null);
                NewLateBinding.LateIndexSet(dctSession, new object[]
                                                        {
                                                            "FormName",
                                                            EntityNames.Releases
                                                        }, null);
                // Clearing Email in the session is how alerts are switched off for the component's
                // own Add; the flag is also passed on explicitly later.
                if (!SendEmailAlert)
                {
                    NewLateBinding.LateIndexSet(dctSession, new object[]
                                                            {
                                                                "Email",
                                                                null
                                                            }, null);
                }
                // One component instance serves the GetForUpdate, CheckTypes, Add and Update calls
                // below.
                object objRelease = RuntimeHelpers.GetObjectValue(GetBusinessObject());
                // GetForUpdate is called with Id 0 to get a recordset for a new row; only the
                // session slot is flagged for copy-back, so the 0 is never read back.
                object[] getArgs = new object[] { dctSession, 0 };
                bool[] getCopyBack = new[] { true, false };
                object obj = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(objRelease, null,
                                                                                  "GetForUpdate", getArgs,
                                                                                  new[] { "Session", PkFieldName },
                                                                                  null, getCopyBack));
                // The component may hand back a replaced session, and every later call must use
                // that one.
                if (getCopyBack[0])
                    dctSession = RuntimeHelpers.GetObjectValue(getArgs[0]);
                // The Release is written into the recordset, then ValidateRecordset checks it
                // against the session; obj is passed by ref, so validation may replace the
                // recordset.
                Utilities.FillRSFromObject(RuntimeHelpers.GetObjectValue(obj), Release);
                Utilities.ValidateRecordset(RuntimeHelpers.GetObjectValue(dctSession), ref obj);
                // Set when at least one custom field is non-empty, for example ["", "x"] stops at
                // "x" with true; a list that is empty or holds only null or empty strings leaves
                // false. The flag is sent as ValidateCustomFields.
                bool booValFields = false;
                foreach (var strCustomField in Release.CustomFields)
                {
                    if (!String.IsNullOrEmpty(strCustomField))
                    {
                        booValFields = true;
                        break;
                    }
                }
                // Runs after the recordset was filled, so ReleaseName and ReleaseId written by
                // CheckTypes reach the component only through the ReleaseId argument below, not
                // through the recordset.
                CheckTypes(Release, RuntimeHelpers.GetObjectValue(objRelease), RuntimeHelpers.GetObjectValue(dctSession));
                // The creator is always the authenticated caller, whatever the incoming Release
                // held.
                Release.CreateUserId = AuthenticationData.UserId;
                // Order is positional and must match the names array in the Add call below; index
                // 7 is not a Release property but the shifted custom fields.
                object[] addArgs = new object[]
                                   {
                                       dctSession,
                                       Release.Title,
                                       Release.ReleaseType,
                                       Release.StatusCode,
                                       Release.IsAutoAdjustEstDates,
                                       Release.IsActive,
                                       Release.Description,
                                       Utilities.ShiftCustomFields(Release.CustomFields),
                                       Release.OwnerUserId,
                                       Release.AssigneeUserId,
                                       Release.FolderId,
                                       Release.CreateUserId,
                                       Release.ParentId,
                                       Release.ReleaseId,
                                       Release.EstStartDate,
                                       Release.EstFinishDate,
                                       NewNotes,
                                       Release.SeqNum,
                                       booValFields
                                   };
                // One flag per argument, 19 in all; only index 7 is false, because the shifted
                // custom fields have no property to receive a returned value.
                bool[] addCopyBack = new[]
                                     {
                                         true,
                                         true,
                                         true,
                                         true,
                                         true,
                                         true,
                                         true,
                                         false,
                                         true,
                                         true,
                                         true,
                                         true,
                                         true,
                                         true,
                                         true,
                                         true,
                                         true,
                                         true,
                                         true
                                     };
                // The named-argument list maps each slot of addArgs to a component parameter; the
                // return value is the new record's id.
                object objNewId = NewLateBinding.LateGet(objRelease, null, "Add",
                                                      addArgs, new[]
                                                         {
                                                             "Session",
                                                             "Title",
                                                             "ReleaseType",
                                                             "StatusCode",
                                                             "IsAutoAdjustEstDates",
                                                             "IsActive",
                                                             "Description",
                                                             "Customs",
                                                             "OwnerUserId",
                                                             "AssigneeUserId",
                                                             "FolderId",
                                                             "CreateUserId",
                                                             "ParentId",
                                                             "ReleaseId",
                                                             "EstStartDate",
                                                             "EstFinishDate",
                                                             "RecentNote",
                                                             "SeqNum",
                                                             "ValidateCustomFields"
                                                         }, null, addCopyBack);
                // Each flagged slot the component may have rewritten is copied back into the
                // Release; slots 16 (RecentNote) and 18 (ValidateCustomFields) are flagged but not
                // read, so NewNotes and booValFields keep their values here.
                if (addCopyBack[0])
                    dctSession = RuntimeHelpers.GetObjectValue(addArgs[0]);
                if (addCopyBack[1])
                    Release.Title = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(addArgs[1]), typeof(string));
                if (addCopyBack[2])
                    Release.ReleaseType = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(addArgs[2]), typeof(string));
                if (addCopyBack[3])
                    Release.StatusCode = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(addArgs[3]), typeof(string));
                if (addCopyBack[4])
                    Release.IsAutoAdjustEstDates = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(addArgs[4]), typeof(string));
                if (addCopyBack[5])
                    Release.IsActive = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(addArgs[5]), typeof(string));
                if (addCopyBack[6])
                    Release.Description = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(addArgs[6]), typeof(string));
                // ChangeType converts the returned value to the property's type and throws if the
                // component returned something that cannot convert.
                if (addCopyBack[8])
                    Release.OwnerUserId = (int)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(addArgs[8]), typeof(int));
                if (addCopyBack[9])
                    Release.AssigneeUserId = (int)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(addArgs[9]), typeof(int));
                if (addCopyBack[10])
                    Release.FolderId = (int)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(addArgs[10]), typeof(int));
                if (addCopyBack[11])
                    Release.CreateUserId = (int)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(addArgs[11]), typeof(int));
                if (addCopyBack[12])
                    Release.ParentId = (int)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(addArgs[12]), typeof(int));
                if (addCopyBack[13])
                    Release.ReleaseId = (int)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(addArgs[13]), typeof(int));
                if (addCopyBack[14])
                    Release.EstStartDate = (DateTime)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(addArgs[14]), typeof(DateTime));
                if (addCopyBack[15])
                    Release.EstFinishDate = (DateTime)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(addArgs[15]), typeof(DateTime));
                if (addCopyBack[17])
                    Release.SeqNum = (int)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(addArgs[17]), typeof(int));
                // From here on, intId is the id that is returned and used for the follow-up
                // update.
                int intId = Conversions.ToInteger(objNewId);
                // Only top-level records take this path; iterations and builds already got their
                // ReleaseId from their parent in CheckTypes.
                if (Release.ReleaseType.Equals("Release"))
                {
                    // Reloads the row just added; both slots may be copied back, so intId itself
                    // can be replaced by the component.
                    object[] wsArgs = new object[] { dctSession, intId };
                    bool[] wsCopyBack = new[] { true, true };
                    object _rs =
                        RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(objRelease, null, "GetForUpdate",
                                                                             wsArgs, new[] { "Session", PkFieldName },
                                                                             null, wsCopyBack));
                    if (wsCopyBack[0])
                        dctSession = RuntimeHelpers.GetObjectValue(wsArgs[0]);
                    if (wsCopyBack[1])
                        intId = (int)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(wsArgs[1]), typeof(int));
                    // A top-level release stores its own id as ReleaseId, for example new id 7
                    // gives ReleaseId 7. CheckTypes relies on this when a child takes its parent's
                    // ReleaseId.
                    NewLateBinding.LateSetComplex(
                        NewLateBinding.LateIndexGet(_rs, new object[] { "ReleaseId" }, null), null, "Value",
                        new object[] { intId }, null, null, false, true);
                    // The last argument true tells the late binder to ignore any return value; the
                    // copy-back flags are passed, but the argument array is not kept, so nothing
                    // is read back.
                    NewLateBinding.LateCall(objRelease, null, "Update", new object[]
                                                                       {
                                                                           RuntimeHelpers.GetObjectValue(dctSession),
                                                                           RuntimeHelpers.GetObjectValue(_rs),
                                                                           SendEmailAlert
                                                                       }, new[]
                                                                          {
                                                                              "Session",
                                                                              "rs",
                                                                              "blnSendAlert"
                                                                          }, null, new[] { true, true, true }, true);
                }
                // The id from the component's Add, or the value GetForUpdate handed back for a
                // Release type.
                return intId;
            }

            /// <summary>
            /// Saves changes to an existing record; a Release whose Id is 0 makes the method return
            /// without contacting the component and without raising an error.
            /// </summary>
            public void Update(AuthenticationData AuthenticationData, Release Release, bool SendEmailAlert)
            {
                object dctSession = RuntimeHelpers.GetObjectValue(ManagementObjects.PersonManager.GetSession(AuthenticationData));
                NewLateBinding.LateIndexSet(dctSession, new object[]
                                                        {
                                                            "EntityCode",
                                                            EntityNames.Releases
                                                        }, null);
                NewLateBinding.LateIndexSet(dctSession, new object[]
                                                        {
                                                            "NotesEntityCode",
                                                            EntityNames.Releases
                                                        }, null);
                NewLateBinding.LateIndexSet(dctSession, new object[]
                                                        {
                                                            "FormName",
                                                            EntityNames.Releases
                                                        }, null);
                if (!SendEmailAlert)
                {
                    NewLateBinding.LateIndexSet(dctSession, new object[]
                                                            {
                                                                "Email",
                                                                null
                                                            }, null);
                }
                int intId = Release.Id;
                if (intId != 0)
                {
                    object objRelease = RuntimeHelpers.GetObjectValue(GetBusinessObject());
                    // Both slots are flagged for copy-back, but only the session is read back;
                    // intId is used only as the key here.
                    object[] getArgs = new object[] { dctSession, intId };
                    bool[] getCopyBack = new[] { true, true };
                    object rs =
                        RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(objRelease, null, "GetForUpdate",
                                                                             getArgs, new[] { "Session", PkFieldName },
                                                                             null, getCopyBack));
                    if (getCopyBack[0])
                        dctSession = RuntimeHelpers.GetObjectValue(getArgs[0]);
                    // EOF on the loaded recordset means no row has this id, reported as an invalid
                    // release id.
                    if (Conversions.ToBoolean(NewLateBinding.LateGet(rs, null, "EOF", new object[0], null, null, null)))
                        throw new zenriViaException(MessageStrings.InvalidReleaseId);
                    // The row's ProjId must equal the session's ProjId; a row from another project
                    // gets the same error as a missing row. The comparison is binary, not text,
                    // since the last argument is false.
                    if (Operators.ConditionalCompareObjectNotEqual(
                        NewLateBinding.LateGet(
                            NewLateBinding.LateIndexGet(rs, new object[] { "ProjId" }, null),
                            null, "Value", new object[0], null, null, null),
                        NewLateBinding.LateIndexGet(dctSession, new object[] { "ProjId" }, null), false))
                        throw new zenriViaException(MessageStrings.InvalidReleaseId);
                    // Runs before the recordset is filled, unlike in Add, so the ReleaseName and
                    // ReleaseId taken from the parent are written into the saved row.
                    CheckTypes(Release, RuntimeHelpers.GetObjectValue(objRelease), RuntimeHelpers.GetObjectValue(dctSession));
                    Utilities.FillRSFromObject(RuntimeHelpers.GetObjectValue(rs), Release);
                    // Passed by ref, so validation may swap in another recordset, and that one is
                    // what Update receives.
                    Utilities.ValidateRecordset(RuntimeHelpers.GetObjectValue(dctSession), ref rs);
                    NewLateBinding.LateCall(objRelease, null, "Update", new object[]
                                                                       {
                                                                           RuntimeHelpers.GetObjectValue(dctSession),
                                                                           RuntimeHelpers.GetObjectValue(rs),
                                                                           SendEmailAlert
                                                                       }, new[]
                                                                          {
                                                                              "Session",
                                                                              "rs",
                                                                              "blnSendAlert"
                                                                          }, null, new[] { true, true, true }, true);
                }
            }

            /// <summary>
            /// Checks a child record against its parent and copies the parent's Title into
            /// ReleaseName and its root release id into ReleaseId. Every member is reached by late
            /// binding, so any object with these properties works. Failures throw
            /// zenriViaException.
            /// </summary>
            public void CheckTypes(object Release, object objRelease, object dctSession)
            {
                // Acts only when ParentId is above 0 and ReleaseType is not "Release". ParentId 12
                // with type "Build" is checked; ParentId 0, or any parent on a "Release", returns
                // at once.
                if (Operators.ConditionalCompareObjectGreater(
                        NewLateBinding.LateGet(Release, null, "ParentId", new object[0], null, null, null), 0, false) &&
                    !NewLateBinding.LateGet(Release, null, "ReleaseType", new object[0], null, null, null).Equals("Release"))
                {
                    // Loads the parent row through the same component instance the caller uses.
                    object[] parentArgs = new object[]
                                          {
                                              dctSession,
                                              NewLateBinding.LateGet(Release, null, "ParentId", new object[0], null, null, null)
                                          };
                    // The component may rewrite both the session and the parent id; a returned id
                    // is written back into the Release's ParentId.
                    bool[] parentCopyBack = new[] { true, true };
                    object rsParent = NewLateBinding.LateGet(objRelease, null, "GetForUpdate", parentArgs,
                                                             new[] { "Session", PkFieldName }, null, parentCopyBack);
                    // dctSession is a by-value parameter, so a replaced session is used only for
                    // the rest of this method and is not seen by the caller.
                    if (parentCopyBack[0])
                        dctSession = RuntimeHelpers.GetObjectValue(parentArgs[0]);
                    if (parentCopyBack[1])
                        NewLateBinding.LateSetComplex(Release, null, "ParentId", new object[] { parentArgs[1] }, null, null, true, false);
                    rsParent = RuntimeHelpers.GetObjectValue(rsParent);
                    // A ParentId that matches no row is reported as an invalid release id.
                    if (Conversions.ToBoolean(NewLateBinding.LateGet(rsParent, null, "EOF", new object[0], null, null, null)))
                        throw new zenriViaException(MessageStrings.InvalidReleaseId);
                    // The parent must belong to the session's project; one from another project
                    // gets the same error.
                    if (Operators.ConditionalCompareObjectNotEqual(
                        NewLateBinding.LateGet(
                            NewLateBinding.LateIndexGet(rsParent, new object[] { "ProjId" }, null),
                            null, "Value", new object[0], null, null, null),
                        NewLateBinding.LateIndexGet(dctSession, new object[] { "ProjId" }, null), false))
                        throw new zenriViaException(MessageStrings.InvalidReleaseId);

                    // The parent's Title becomes the child's ReleaseName.
                    object parentTitle = NewLateBinding.LateGet(
                        NewLateBinding.LateIndexGet(rsParent, new object[] { "Title" }, null),
                        null, "Value", new object[0], null, null, null);
                    NewLateBinding.LateSet(Release, null, "ReleaseName", new object[] { parentTitle }, null, null);

                    // Both the parent's ReleaseId and its own Id are read, because the root
                    // release is whichever of them is set.
                    object parentReleaseId = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(
                        NewLateBinding.LateIndexGet(rsParent, new object[] { "ReleaseId" }, null),
                        null, "Value", new object[0], null, null, null));
                    object parentId = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(
                        NewLateBinding.LateIndexGet(rsParent, new object[] { PkFieldName }, null),
                        null, "Value", new object[0], null, null, null));
                    // Uses the parent's ReleaseId, or the parent's Id when that column is DBNull.
                    // A build under iteration 40, whose ReleaseId is 7, gets 7; an iteration under
                    // release 7, whose ReleaseId is null, also gets 7. IIf evaluates both values
                    // before choosing.
                    NewLateBinding.LateSet(Release, null, "ReleaseId", new object[]
                                                                       {
                                                                           Interaction.IIf(Information.IsDBNull(parentReleaseId), parentId, parentReleaseId)
                                                                       }, null, null);

                    // Parent type rules: an Iteration's parent must be a Release, and a Build's
                    // parent must not be a Build. Other types pass with any parent type.
                    // Comparisons are case-sensitive.
                    object releaseType = NewLateBinding.LateGet(Release, null, "ReleaseType", new object[0], null, null, null);
                    if (Operators.ConditionalCompareObjectEqual(releaseType, "Iteration", false))
                    {
                        if (Operators.ConditionalCompareObjectNotEqual(
                            NewLateBinding.LateGet(
                                NewLateBinding.LateIndexGet(rsParent, new object[] { "ReleaseType" }, null),
                                null, "Value", new object[0], null, null, null), "Release", false))
                            throw new zenriViaException("Parent should be Release");
                    }
                    else if (Operators.ConditionalCompareObjectEqual(releaseType, "Build", false) &&
                             Operators.ConditionalCompareObjectEqual(
                                 NewLateBinding.LateGet(
                                     NewLateBinding.LateIndexGet(rsParent, new object[] { "ReleaseType" }, null),
                                     null, "Value", new object[0], null, null, null), "Build", false))
                    {
                        // Raised only when a Build's parent is itself a Build, so a Release or an
                        // Iteration parent passes.
                        throw new zenriViaException("Parent should be Release or Iteration");
                    }
                }
            }
        }
    }


} // zenriVia.Application
