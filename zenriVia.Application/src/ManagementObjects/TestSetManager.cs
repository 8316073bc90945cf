/*
 * Manages test set records through a late-bound COM component created from the "lormeTro.TestSets"
 * ProgID, converting between TestSet objects and that component's recordsets. Each method that
 * uses the component first gets a session from PersonManager.GetSession and writes the test-set
 * entity code into it. That session goes first in every component call, and its ProjId limits
 * which rows reads, deletes and updates can reach. Add and Update send fields to the component,
 * while Load and LoadByCriteria copy rows into TestSet objects through Utilities.FillObjectFromRS.
 * The class has no fields, so each call builds its own session and component instance.
 */
using System;
using System.Collections.Generic;
using zenriVia.Application.DataObjects;
using zenriVia.Application.Exceptions;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace zenriVia.Application.ManagementObjects
{
    /// <summary>
    /// Stateless wrapper: the constructor does nothing and every operation is a static method, so
    /// callers never need an instance.
    /// </summary>
    public class TestSetManager
    {
        // Methods
        public TestSetManager()
        {
        }

        /// <summary>
        /// Creates a test set by calling the component's Add method with named arguments built from
        /// TestSet. Values the component hands back by reference are then written back onto the
        /// TestSet, and the call's result is returned as an int.
        /// </summary>
        public static int Add(AuthenticationData AuthenticationData, TestSet TestSet, bool SendEmailAlert, string NewNotes = null)
        {
            // The session is dynamic because it is read and written by string key and passed as-is
            // to the component. The component can also replace it through copy-back.
            dynamic cm;
            string entityCode;
            TestSet ts;
            bool[] flags;
            DateTime aDate;
            // default(DateTime) is the "no date" marker. Any date field still equal to it is sent
            // as DBNull.Value instead of a real date.
            aDate = default(DateTime);
            cm = PersonManager.GetSession(AuthenticationData);
            cm["EntityCode"] = zenriVia.Application.My.Resources.EntityNames.TestSets;
            cm["NotesEntityCode"] = zenriVia.Application.My.Resources.EntityNames.TestSets;
            // SendEmailAlert is not among the Add arguments, so clearing the session's Email entry
            // is the only way this choice reaches the component.
            if (!SendEmailAlert)
            {
                cm["Email"] = null;
            }
            // Each call creates a new component instance. Nothing from a previous Add is reused.
            dynamic ts_ts = Interaction.CreateObject("lormeTro.TestSets");
            entityCode = "Add";
            ts = TestSet;
            // Positional arguments, 23 in all. Index i here must match name i in the array passed
            // at the LateGet call and flag i in the copy-back array, so adding or reordering a
            // field means editing all three together. IsActive and IsSequential default to "Y"
            // when null or empty. A date never assigned equals aDate and is sent as DBNull.Value.
            // Interaction.IIf evaluates both branches and returns object, so these entries are
            // boxed computed values rather than fields.
            object[] baseParms = new object[]
            {
                cm,
                ts.ProjId,
                ts.Title,
                ts.StatusCode,
                ts.PriorityCode,
                Interaction.IIf(string.IsNullOrEmpty(TestSet.IsActive), "Y", TestSet.IsActive),
                Interaction.IIf(string.IsNullOrEmpty(TestSet.IsSequential), "Y", TestSet.IsSequential),
                ts.ExecutionType,
                ts.Description,
                ts.OriginalId,
                ts.AssigneeUserId,
                ts.OwnerUserId,
                ts.FolderId,
                Utilities.ShiftCustomFields(TestSet.CustomFields),
                NewNotes,
                ts.EstHrs,
                Interaction.IIf(DateTime.Compare(TestSet.EstStart, aDate) == 0, DBNull.Value, TestSet.EstStart),
                Interaction.IIf(DateTime.Compare(TestSet.EstFinish, aDate) == 0, DBNull.Value, TestSet.EstFinish),
                ts.PctComplete,
                ts.ActHrs,
                Interaction.IIf(DateTime.Compare(TestSet.ActStart, aDate) == 0, DBNull.Value, TestSet.ActStart),
                Interaction.IIf(DateTime.Compare(TestSet.ActFinish, aDate) == 0, DBNull.Value, TestSet.ActFinish),
                ts.EstHrsRemaining
            };
            // Copy-back array for the late binder, one flag per argument. A true entry allows the
            // value to be copied back if the matching parameter is ByRef. The seven false entries
            // (indices 5, 6, 13, 16, 17, 20, 21) are the computed IIf and ShiftCustomFields
            // values, which have no variable to receive a returned value.
            flags = new bool[]
            {
                true,
                true,
                true,
                true,
                true,
                false,
                false,
                true,
                true,
                true,
                true,
                true,
                true,
                false,
                true,
                true,
                false,
                false,
                true,
                true,
                false,
                false,
                true
            };
            // Calls the component's "Add" by name. Every argument is named, with each name
            // labelling the argument at the same index, so the component binds by name rather than
            // by position.
            object cm1 = NewLateBinding.LateGet(ts_ts, null, entityCode, baseParms, new string[]
                {
                    "Session",
                    "ProjId",
                    "Title",
                    "StatusCode",
                    "PriorityCode",
                    "IsActive",
                    "IsSequential",
                    "ExecutionType",
                    "Description",
                    "OriginalId",
                    "AssigneeUserId",
                    "OwnerUserId",
                    "FolderId",
                    "Customs",
                    "RecentNote",
                    "EstHrs",
                    "EstStart",
                    "EstFinish",
                    "PctComplete",
                    "ActHrs",
                    "ActStart",
                    "ActFinish",
                    "EstHrsRemaining"
                }, null, flags);
            // After the call the binder leaves a flag true only where the argument matched a ByRef
            // parameter. Each guarded block therefore copies a possibly changed value back into
            // the session, the TestSet fields or NewNotes, and skips arguments passed by value.
            if (flags[0])
            {
                cm = baseParms[0];
            }
            if (flags[1])
            {
                // Conversions.ChangeType produces a boxed int that the cast then unboxes. A
                // returned value that cannot convert to int throws here instead of being ignored.
                ts.ProjId = (int)Conversions.ChangeType(baseParms[1], typeof(int));
            }
            if (flags[2])
            {
                ts.Title = Conversions.ToString(baseParms[2]);
            }
            if (flags[3])
            {
                ts.StatusCode = Conversions.ToString(baseParms[3]);
            }
            if (flags[4])
            {
                ts.PriorityCode = Conversions.ToString(baseParms[4]);
            }
            if (flags[7])
            {
                ts.ExecutionType = Conversions.ToString(baseParms[7]);
            }
            if (flags[8])
            {
                ts.Description = Conversions.ToString(baseParms[8]);
            }
            if (flags[9])
            {
                ts.OriginalId = (int)Conversions.ChangeType(baseParms[9], typeof(int));
            }
            if (flags[10])
            {
                ts.AssigneeUserId = (int)Conversions.ChangeType(baseParms[10], typeof(int));
            }
            if (flags[11])
            {
                ts.OwnerUserId = (int)Conversions.ChangeType(baseParms[11], typeof(int));
            }
            if (flags[12])
            {
                ts.FolderId = (int)Conversions.ChangeType(baseParms[12], typeof(int));
            }
            if (flags[14])
            {
                // NewNotes is an ordinary by-value parameter, so this copy-back changes only the
                // local and is not visible to the caller.
                NewNotes = Conversions.ToString(baseParms[14]);
            }
            if (flags[15])
            {
                ts.EstHrs = (decimal)Conversions.ChangeType(baseParms[15], typeof(decimal));
            }
            if (flags[18])
            {
                ts.PctComplete = (int)Conversions.ChangeType(baseParms[18], typeof(int));
            }
            if (flags[19])
            {
                ts.ActHrs = (decimal)Conversions.ChangeType(baseParms[19], typeof(decimal));
            }
            if (flags[22])
            {
                ts.EstHrsRemaining = (decimal)Conversions.ChangeType(baseParms[22], typeof(decimal));
            }
            // The result of the component's Add call is converted with Conversions.ToInteger,
            // which throws if it cannot be read as an integer.
            return Conversions.ToInteger(cm1);
        }

        /// <summary>
        /// Deletes a test set only after confirming that it exists within the session's current
        /// project. Otherwise it throws LoadException.
        /// </summary>
        public static void Delete(AuthenticationData AuthenticationData, int TestSetId)
        {
            dynamic cm;
            bool[] flags;
            cm = PersonManager.GetSession(AuthenticationData);
            cm["EntityCode"] = zenriVia.Application.My.Resources.EntityNames.TestSets;
            // An id of 0 returns quietly without creating the component and without an error.
            if (TestSetId != 0)
            {
                dynamic ts = Interaction.CreateObject("lormeTro.TestSets");
                dynamic rcSuppTestSets;
                string parmTestSets;
                // The session's ProjId is part of the filter, so a test set belonging to another
                // project reads as not found. For example, id 42 with session ProjId 5 gives
                // "TestSetId=42 AND ProjId=5".
                parmTestSets = string.Format("TestSetId={0} AND ProjId={1}", TestSetId, cm["ProjId"]);
                object[] baseParms = new object[]
                {
                    cm,
                    parmTestSets
                };
                flags = new bool[]
                {
                    true,
                    true
                };
                // The component's Load returns a recordset, stored in loadException and used below
                // only to check for rows.
                object loadException = NewLateBinding.LateGet(ts, null, "Load", baseParms, new string[]
                    {
                        "Session",
                        "Where"
                    }, null, flags);
                if (flags[0])
                {
                    cm = baseParms[0];
                }
                if (flags[1])
                {
                    parmTestSets = Conversions.ToString(baseParms[1]);
                }
                rcSuppTestSets = loadException;
                // EOF true on a freshly loaded recordset means no row matched. In that case the
                // delete is skipped and the not-found exception is thrown instead.
                if (!Conversions.ToBoolean(NewLateBinding.LateGet(rcSuppTestSets, null, "EOF", new object[0], null, null, null)))
                {
                    object suppTestSets = ts;
                    string entityCode1;
                    entityCode1 = "Delete";
                    object[] baseParms1 = new object[]
                    {
                        cm,
                        TestSetId
                    };
                    flags = new bool[]
                    {
                        true,
                        true
                    };
                    // Calls Delete on the same component instance that did the Load. The final
                    // true tells LateCall to ignore any return value.
                    NewLateBinding.LateCall(suppTestSets, null, entityCode1, baseParms1, new string[]
                            {
                                "Session",
                                "TestSetId"
                            }, null, flags, true);
                    if (flags[0])
                    {
                        cm = baseParms1[0];
                    }
                    if (flags[1])
                    {
                        // TestSetId is a by-value parameter, so this copy-back affects only the
                        // local.
                        TestSetId = (int)Conversions.ChangeType(baseParms1[1], typeof(int));
                    }
                }
                else
                {
                    // Raised when the id does not exist or belongs to a different project than the
                    // session's. The two cases give the same message.
                    throw new LoadException(string.Format(zenriVia.Application.My.Resources.MessageStrings.NotFoundMessage, "TestSet"));
                }
            }
        }

        /// <summary>
        /// Returns one test set with its custom field names. It throws LoadException if the id does
        /// not exist, or if the row's project is outside the projects the caller may see.
        /// </summary>
        public static TestSet Load(AuthenticationData AuthenticationData, int TestSetId)
        {
            dynamic cm;
            dynamic rcSupTestSets;
            dynamic ts;
            string parmTestSets;
            int projId;
            cm = PersonManager.GetSession(AuthenticationData);
            cm["EntityCode"] = zenriVia.Application.My.Resources.EntityNames.TestSets;
            TestSet ms = new TestSet();
            // An id of 0 skips the component entirely and returns a new, empty TestSet.
            if (TestSetId != 0)
            {
                dynamic ts_ts = Interaction.CreateObject("lormeTro.TestSets");
                // "(ProjId=0 OR ProjId<>0)" matches every project, so the row is found whatever
                // project it belongs to. Access is checked afterwards with Filter, which lets the
                // method tell "not found" apart from "no rights".
                parmTestSets = string.Format("TestSetId={0} AND (ProjId=0 OR ProjId<>0)", TestSetId);
                object[] baseParms = new object[]
                {
                    cm,
                    parmTestSets
                };
                bool[] flags = new bool[]
                {
                    true,
                    true
                };
                object New_Baseline = NewLateBinding.LateGet(ts_ts, null, "Load", baseParms, new string[]
                {
                    "Session",
                    "Where"
                }, null, flags);
                if (flags[0])
                {
                    cm = baseParms[0];
                }
                if (flags[1])
                {
                    parmTestSets = Conversions.ToString(baseParms[1]);
                }
                rcSupTestSets = New_Baseline;
                if (!Conversions.ToBoolean(NewLateBinding.LateGet(rcSupTestSets, null, "EOF", new object[0], null, null, null)))
                {
                    // The row's ProjId is read before filtering, only so it can appear in the
                    // no-rights message.
                    projId = Conversions.ToInteger(NewLateBinding.LateGet(NewLateBinding.LateIndexGet(rcSupTestSets, new object[]
                    {
                        "ProjId"
                    }, null), null, "Value", new object[0], null, null, null));
                    // With no ProjIds list, access is limited to the session's single project.
                    // Otherwise any listed project is allowed.
                    if (Information.IsNothing(AuthenticationData.ProjIds))
                    {
                        parmTestSets = string.Format("ProjId={0}", NewLateBinding.LateIndexGet(cm, new object[]
                        {
                            "ProjId"
                        }, null));
                    }
                    else
                    {
                        parmTestSets = "";
                        // Builds a leading-" OR " list. For ProjIds {3, 7} the loop gives " OR
                        // ProjId=3 OR ProjId=7".
                        foreach (int i in AuthenticationData.ProjIds)
                        {
                            parmTestSets += " OR ProjId=" + Conversions.ToString(i);
                        }
                        // Substring(4) drops the leading " OR ", so the example becomes "ProjId=3
                        // OR ProjId=7". An empty, non-null list leaves an empty string, and
                        // Substring(4) then throws ArgumentOutOfRangeException.
                        parmTestSets = parmTestSets.Substring(4);
                    }
                    // Filter narrows the recordset already loaded rather than querying again. If
                    // the one row fails the project test, EOF becomes true.
                    NewLateBinding.LateSet(rcSupTestSets, null, "Filter", new object[]
                    {
                        parmTestSets
                    }, null, null);
                    if (!Conversions.ToBoolean(NewLateBinding.LateGet(rcSupTestSets, null, "EOF", new object[0], null, null, null)))
                    {
                        ts = ms;
                        // FillObjectFromRS takes its arguments by ref as dynamic, so the TestSet
                        // goes through the dynamic local ts and is cast back afterwards.
                        Utilities.FillObjectFromRS(ref ts, ref rcSupTestSets);
                        ms = (TestSet)ts;
                    }
                    else
                    {
                        // The row exists but its project is not allowed. The message carries the
                        // row's ProjId read earlier.
                        throw new LoadException(string.Format(zenriVia.Application.My.Resources.MessageStrings.UserHaveNotRightsMessage,
                            "TestSet", projId));
                    }
                }
                else
                {
                    throw new LoadException(string.Format(zenriVia.Application.My.Resources.MessageStrings.NotFoundMessage, "TestSet"));
                }
                // Custom field names are looked up using the session's EntityCode and ProjId, not
                // the ProjId read from the row. This runs only after a row was successfully
                // loaded.
                Utilities.FillCustomFieldNames(Conversions.ToString(NewLateBinding.LateIndexGet(cm,
                    new object[]
                    {
                        "EntityCode"
                    }, null)), Conversions.ToInteger(NewLateBinding.LateIndexGet(cm, new object[]
                {
                    "ProjId"
                }, null)), AuthenticationData.AppCode, ms);
            }
            return ms;
        }

        /// <summary>
        /// Returns one page of test sets from the session's current project that match a
        /// caller-supplied condition and sort order. It returns an empty array, never null, when
        /// nothing is found or the page is out of range.
        /// </summary>
        public static TestSet[] LoadByCriteria(AuthenticationData AuthenticationData, string Condition, string Sorting, int PageSize, int PageNumber)
        {
            TestSet[] MSs;
            dynamic cm;
            string strCondition;
            List<TestSet> MSList;
            TestSet MS;
            dynamic ms;
            int i;
            string parseResult;
            // Custom field names are fetched once into this object and then shared by every
            // returned TestSet.
            Custom Custom = new Custom();
            cm = PersonManager.GetSession(AuthenticationData);
            cm["EntityCode"] = zenriVia.Application.My.Resources.EntityNames.TestSets;
            // Condition, Sorting and the paging values all go through
            // Utilities.TryToParseCondition, and its result becomes the where text. Sorting is
            // also passed unchanged as OrderBy below.
            parseResult = Utilities.TryToParseCondition(Condition, Sorting, PageSize, PageNumber, new TestSet());
            dynamic loadMilestoneHours = Interaction.CreateObject("lormeTro.TestSets");
            // The parentheses keep an OR inside the caller's condition from escaping the project
            // limit. "A OR B" becomes "(A OR B) AND ProjId=5", not "A OR B AND ProjId=5".
            strCondition = string.Format("({0}) AND ProjId={1}", parseResult, cm["ProjId"]);
            Utilities.FillCustomFieldNames(Conversions.ToString(NewLateBinding.LateIndexGet(cm, new object[]
                {
                    "EntityCode"
                }, null)), Conversions.ToInteger(NewLateBinding.LateIndexGet(cm, new object[]
                {
                    "ProjId"
                }, null)), AuthenticationData.AppCode, Custom);
            MSList = new List<TestSet>();
            // The copy-back array here is created inline and thrown away, so nothing the component
            // returns by reference is kept.
            dynamic rcLoadTestSetHours = NewLateBinding.LateGet(loadMilestoneHours, null, "Load", new object[]
            {
                cm,
                strCondition,
                Sorting
            },
                new string[]
                {
                    "Session",
                    "Where",
                    "OrderBy"
                }, null, new bool[]
                {
                    true,
                    true,
                    true
                });
            // A RecordCount of 0 skips paging entirely and leaves the list empty.
            if (Operators.ConditionalCompareObjectNotEqual(NewLateBinding.LateGet(rcLoadTestSetHours, null, "RecordCount", new object[0], null,
                null, null), 0, false))
            {
                NewLateBinding.LateSet(rcLoadTestSetHours, null, "PageSize", new object[]
                {
                    PageSize
                }, null, null);
                // A PageNumber past the last page also leaves the list empty, without an error.
                if (PageNumber <= Utilities.GetPageCount(rcLoadTestSetHours))
                {
                    NewLateBinding.LateSet(rcLoadTestSetHours, null, "AbsolutePage", new object[]
                    {
                        PageNumber
                    }, null, null);
                    // Reads at most PageSize rows starting at AbsolutePage and stops early at EOF,
                    // so a last page holding 5 rows with PageSize 10 ends after 5.
                    // Operators.AndObject is not short-circuit, so the EOF check and the count
                    // check both run on every pass.
                    for (i = 1; Conversions.ToBoolean(Operators.AndObject(
                        Operators.NotObject(NewLateBinding.LateGet(rcLoadTestSetHours, null, "EOF", new object[0], null, null,
                            null)), i <= PageSize)); i++)
                    {
                        MS = new TestSet();
                        ms = MS;
                        Utilities.FillObjectFromRS(ref ms, ref rcLoadTestSetHours);
                        MS = (TestSet)ms;
                        // Every item receives the same CustomFieldNames value, taken from the
                        // single lookup made before loading.
                        MS.CustomFieldNames = Custom.CustomFieldNames;
                        MSList.Add(MS);
                        // MoveNext advances the cursor. Without it the loop would keep rereading
                        // the same row until PageSize was reached.
                        NewLateBinding.LateCall(rcLoadTestSetHours, null, "MoveNext", new object[0], null, null, null, true);
                    }
                }
            }
            // ToArray of an empty list gives an empty array, so callers never receive null.
            MSs = MSList.ToArray();
            return MSs;
        }

        /// <summary>
        /// Updates an existing test set through a get-for-update recordset. The recordset is
        /// rejected if its row belongs to a project other than the session's; otherwise every
        /// listed field is overwritten and the recordset is passed to the component's Update.
        /// </summary>
        public static void Update(AuthenticationData AuthenticationData, TestSet TestSet, bool SendEmailAlert)
        {
            dynamic cm;
            dynamic cm1;
            int TestSetId;
            dynamic rcSuppTestSets;
            int i;
            bool[] flags;
            DateTime aDate;
            aDate = default(DateTime);
            cm = PersonManager.GetSession(AuthenticationData);
            cm["EntityCode"] = zenriVia.Application.My.Resources.EntityNames.TestSets;
            cm["NotesEntityCode"] = zenriVia.Application.My.Resources.EntityNames.TestSets;
            // FormName is set only here. Add and the read methods leave it unchanged.
            cm["FormName"] = zenriVia.Application.My.Resources.EntityNames.TestSets;
            if (!SendEmailAlert)
            {
                // SendEmailAlert also travels to the component's Update as blnSendAlert, in
                // addition to the Email entry being cleared here.
                cm["Email"] = null;
            }
            TestSetId = TestSet.TestSetId;
            // A TestSetId of 0 makes the whole method a quiet no-op.
            if (TestSetId != 0)
            {
                // This one component instance is used for GetForUpdate and later for Update,
                // reached through the parmTestSetId alias.
                cm1 = Interaction.CreateObject("lormeTro.TestSets");
                object ts_ts = cm1;
                string funcName;
                object parmTestSetId;
                object[] baseParms;
                funcName = "GetForUpdate";
                baseParms = new object[]
                {
                    cm,
                    TestSetId
                };
                flags = new bool[]
                {
                    true,
                    true
                };
                // GetForUpdate returns a recordset whose fields are edited below and then handed
                // back to Update.
                object GetForUpdate = NewLateBinding.LateGet(ts_ts, null, funcName, baseParms, new string[]
                    {
                    "Session",
                    "TestSetId"
                    }, null, flags);
                if (flags[0])
                {
                    cm = baseParms[0];
                }
                if (flags[1])
                {
                    TestSetId = (int)Conversions.ChangeType(baseParms[1], typeof(int));
                }
                rcSuppTestSets = GetForUpdate;
                // No row for the id leads to the InvalidTestSetId exception in the else branch.
                if (!Conversions.ToBoolean(NewLateBinding.LateGet(rcSuppTestSets, null, "EOF", new object[0], null, null, null)))
                {
                    // The row's ProjId must equal the session's ProjId. A mismatch throws the same
                    // InvalidTestSetId exception as a missing row, so callers cannot tell the two
                    // apart.
                    if (Operators.ConditionalCompareObjectNotEqual(
                        NewLateBinding.LateGet(NewLateBinding.LateIndexGet(rcSuppTestSets, new object[]
                        {
                        "ProjId"
                        }, null), null, "Value", new object[0], null, null, null),
                        NewLateBinding.LateIndexGet(cm, new object[]
                        {
                        "ProjId"
                        }, null), false))
                    {
                        throw new zenriViaException(zenriVia.Application.My.Resources.MessageStrings.InvalidTestSetId);
                    }
                    // Each field is written through the Value property of the named recordset
                    // field. Every field below is overwritten whether or not it changed, so a
                    // caller must send a fully populated TestSet.
                    NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rcSuppTestSets, new object[]
                    {
                        "FolderId"
                    }, null), null, "value", new object[]
                    {
                        TestSet.FolderId
                    }, null, null, false, true);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rcSuppTestSets, new object[]
                    {
                        "OwnerUserId"
                    }, null), null, "value", new object[]
                    {
                        TestSet.OwnerUserId
                    }, null, null, false, true);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rcSuppTestSets, new object[]
                    {
                        "AssigneeUserId"
                    }, null), null, "value",
                        new object[]
                        {
                        TestSet.AssigneeUserId
                        }, null, null, false, true);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rcSuppTestSets, new object[]
                    {
                        "Title"
                    }, null), null, "value", new object[]
                    {
                        TestSet.Title
                    }, null, null, false, true);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rcSuppTestSets, new object[]
                    {
                        "IsActive"
                    }, null), null, "value", new object[]
                    {
                        TestSet.IsActive
                    }, null, null, false, true);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rcSuppTestSets, new object[]
                    {
                        "IsSequential"
                    }, null), null, "value",
                        new object[]
                        {
                        TestSet.IsSequential
                        }, null, null, false, true);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rcSuppTestSets, new object[]
                    {
                        "StatusCode"
                    }, null), null, "value",
                        new object[]
                        {
                        TestSet.StatusCode
                        }, null, null, false, true);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rcSuppTestSets, new object[]
                    {
                        "ExecutionType"
                    }, null), null, "value",
                        new object[]
                        {
                        TestSet.ExecutionType
                        }, null, null, false, true);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rcSuppTestSets, new object[]
                    {
                        "Description"
                    }, null), null, "value",
                        new object[]
                        {
                        TestSet.Description
                        }, null, null, false, true);
                    // As in Add, a date still equal to default(DateTime) is stored as
                    // DBNull.Value.
                    NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rcSuppTestSets, new object[]
                    {
                        "EstStart"
                    }, null), null, "value",
                        new object[]
                        {
                        Interaction.IIf(DateTime.Compare(TestSet.EstStart, aDate) == 0, DBNull.Value, TestSet.EstStart)
                        }, null, null, false, true);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rcSuppTestSets, new object[]
                    {
                        "EstFinish"
                    }, null), null, "value",
                        new object[]
                        {
                        Interaction.IIf(DateTime.Compare(TestSet.EstFinish, aDate) == 0, DBNull.Value, TestSet.EstFinish)
                        }, null, null, false, true);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rcSuppTestSets, new object[]
                    {
                        "ActStart"
                    }, null), null, "value",
                        new object[]
                        {
                        Interaction.IIf(DateTime.Compare(TestSet.ActStart, aDate) == 0, DBNull.Value, TestSet.ActStart)
                        }, null, null, false, true);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rcSuppTestSets, new object[]
                    {
                        "ActFinish"
                    }, null), null, "value",
                        new object[]
                        {
                        Interaction.IIf(DateTime.Compare(TestSet.ActFinish, aDate) == 0, DBNull.Value, TestSet.ActFinish)
                        }, null, null, false, true);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rcSuppTestSets, new object[]
                    {
                        "OriginalId"
                    }, null), null, "value",
                        new object[]
                        {
                        TestSet.OriginalId
                        }, null, null, false, true);
                    // ImportId is written here, although Add does not send it.
                    NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rcSuppTestSets, new object[]
                    {
                        "ImportId"
                    }, null), null, "value",
                        new object[]
                        {
                        TestSet.ImportId
                        }, null, null, false, true);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rcSuppTestSets, new object[]
                    {
                        "PriorityCode"
                    }, null), null, "value",
                        new object[]
                        {
                        TestSet.PriorityCode
                        }, null, null, false, true);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rcSuppTestSets, new object[]
                    {
                        "EstHrs"
                    }, null), null, "value",
                        new object[]
                        {
                        TestSet.EstHrs
                        }, null, null, false, true);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rcSuppTestSets, new object[]
                    {
                        "ActHrs"
                    }, null), null, "value", new object[]
                    {
                        TestSet.ActHrs
                    }, null, null, false, true);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rcSuppTestSets, new object[]
                    {
                        "EstHrsRemaining"
                    }, null), null, "value",
                        new object[]
                        {
                        TestSet.EstHrsRemaining
                        }, null, null, false, true);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rcSuppTestSets, new object[]
                    {
                        "PctComplete"
                    }, null), null, "value",
                        new object[]
                        {
                        TestSet.PctComplete
                        }, null, null, false, true);
                    // Writes Custom1 through Custom90 from CustomFields[0] through
                    // CustomFields[89]. For example, i = 1 fills Custom1 from index 0, and the
                    // loop stops once i reaches 91. CustomFields must therefore hold at least 90
                    // entries, or the index throws partway through and leaves the recordset half
                    // edited.
                    i = 1;
                    do
                    {
                        NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rcSuppTestSets, new object[]
                        {
                        "Custom" + Conversions.ToString(i)
                        }, null), null, "Value", new object[]
                        {
                            TestSet.CustomFields[Conversions.ToInteger(i - 1)]
                        }, null, null, false, true);
                        i++;
                    } while (!(i > 90));
                    // Validation runs only after every field has been assigned and before Update
                    // is called. The recordset is passed by ref, so the call may replace it.
                    Utilities.ValidateRecordset(cm, ref rcSuppTestSets);
                    parmTestSetId = cm1;
                    funcName = "Update";
                    baseParms = new object[]
                    {
                        cm,
                        rcSuppTestSets,
                        SendEmailAlert
                    };
                    flags = new bool[]
                    {
                        true,
                        true,
                        true
                    };
                    // Sends the session, the edited recordset and the alert flag to the
                    // component's Update. Any return value is ignored.
                    NewLateBinding.LateCall(parmTestSetId, null, funcName, baseParms, new string[]
                            {
                                "Session",
                                "rs",
                                "blnSendAlert"
                            }, null, flags,
                        true);
                    if (flags[0])
                    {
                        cm = baseParms[0];
                    }
                    if (flags[1])
                    {
                        // Copy-backs here change only locals: rcSuppTestSets and SendEmailAlert
                        // are not returned to the caller.
                        rcSuppTestSets = baseParms[1];
                    }
                    if (flags[2])
                    {
                        SendEmailAlert = (bool)Conversions.ChangeType(baseParms[2], typeof(bool));
                    }
                }
                else
                {
                    // Raised when GetForUpdate finds no row for the id.
                    throw new zenriViaException(zenriVia.Application.My.Resources.MessageStrings.InvalidTestSetId);
                }
            }
            return;
        }

        /// <summary>
        /// Updates only the named fields of a test set. All work is handed to
        /// Utilities.UpdateEntityFields with the "TestSets" table and the "TestSetId" key, and no
        /// session is created here, only the AppCode passed in.
        /// </summary>
        public static void UpdateFields(string AppCode, TestSetForUpdate TestSet, List<string> FieldsNames)
        {
            Utilities.UpdateEntityFields(AppCode, TestSet, FieldsNames, "TestSets",
                "TestSetId", TestSet.TestSetId);
        }
    }
}
