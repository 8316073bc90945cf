/*
 * Reads and updates TestRunResult records through a late-bound COM component, using a session
 * object that PersonManager builds from the caller's authentication data. Every method first gets
 * that session and tags it with the TestRunResults entity code before any component call. Load and
 * LoadByCriteria copy recordset rows into TestRunResult objects through
 * Utilities.FillObjectFromRS, and LoadByCriteria also pages through the rows using PageSize and
 * PageNumber. Update fetches one row for update, overwrites its fields from the given object,
 * validates the recordset and passes it back to the component. A missing row surfaces as a
 * LoadException in Load and as a zenriViaException in Update.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Collections.Generic;
using zenriVia.Application.Exceptions;
using zenriVia.Application.DataObjects;
using zenriVia.Application.My.Resources;
using ZALNETIA.Core.Contracts;

namespace zenriVia.Application.ManagementObjects
{
        /// <summary>
        /// Holds no state: every member is static, and each call builds its own session and
        /// component object.
        /// </summary>
        public class TestRunResultManager
        {
            public TestRunResultManager() : base()
            {
            }

            /// <summary>
            /// This function must fetch the record for the uMES entity TestRunResult
            /// and return it as a TestRunResult
            /// </summary>
            /// <returns>TestRunResult</returns>
            public static TestRunResult Load(AuthenticationData AuthenticationData, int TestRunResultId)
            {
                //Local variable declarations
                //-----------------------------------------------------------
                object objSession;
                // Returned as a fresh, empty TestRunResult when nothing is looked up.
                TestRunResult objRet;
                object objTestRunResults;
                object objtemprs;

                objSession = RuntimeHelpers.GetObjectValue(PersonManager.GetSession(AuthenticationData));
            // The entity code must be on the session before the component receives it, so the
            // component works against TestRunResults.
            NewLateBinding.LateIndexSet(objSession, new object[] { "EntityCode", EntityNames.TestRunResults }, null);

            objRet = new TestRunResult();

                // An id of 0 skips the lookup entirely, so the caller gets an empty TestRunResult
                // instead of an exception.
                if (TestRunResultId != 0)
                {
                    objTestRunResults = RuntimeHelpers.GetObjectValue(Interaction.CreateObject("lormeTro.TestRunResults", ""));
                    // The component's Load gets the session and a where clause built from the id,
                    // so id 42 produces the filter "TestRunResultId=42".
                    objtemprs = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(objTestRunResults, null, "Load", new object[] { RuntimeHelpers.GetObjectValue(objSession), string.Format("TestRunResultId={0}", (object)TestRunResultId) }, new string[] { "Session", "Where" }, null, new bool[] { true, true }));

                // EOF being false means at least one row matched, and only the current row is
                // copied.
                if (Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(objtemprs), null, "EOF", new object[0], null, null, null))))
                    {
                        // FillObjectFromRS takes its target by ref as object, so the result goes
                        // through an object local and is cast back afterwards.
                        object objTemprsRef = objRet;
                        Utilities.FillObjectFromRS(ref objTemprsRef, ref objtemprs);
                        objRet = (TestRunResult)objTemprsRef;
                    }
                    else
                    {
                        // A nonzero id with no matching row throws, which lets callers tell a
                        // missing record apart from the id-0 case.
                        throw new LoadException(string.Format(MessageStrings.NotFoundMessage, "TestRunResult"));
                    }
                }

                return objRet;
            }

            /// <summary>
            /// This functions must fetch the records for the uMES entity TestRunResults,
            /// whether using specific parameters (if a query filter was applied) or bringing all the values
            /// </summary>
            /// <returns>TestRunResult Array</returns>
            public static TestRunResult[] LoadByCriteria(AuthenticationData AuthenticationData, string Condition, string Sorting, int PageSize, int PageNumber)
            {
                //Local variable declarations
                //-----------------------------------------------------------
                TestRunResult[] objRet;
                object objSession;
                object objtemprs;
                object objTestRunResults;
                List<TestRunResult> colTestRunResults;
                TestRunResult objTestRunResult;
                object objtempTestRunResults;
                string strparsedCondition;
                string strWhere;
                int i;

                objSession = RuntimeHelpers.GetObjectValue(PersonManager.GetSession(AuthenticationData));
            NewLateBinding.LateIndexSet(objSession, new object[] { "EntityCode", EntityNames.TestRunResults }, null);

            // The condition, sorting, paging values and an empty TestRunResult go to
            // TryToParseCondition, and its output becomes the where clause.
            strparsedCondition = Utilities.TryToParseCondition(Condition, Sorting, PageSize, PageNumber, new TestRunResult());

            objTestRunResults = RuntimeHelpers.GetObjectValue(Interaction.CreateObject("lormeTro.TestRunResults", ""));
                // The parsed condition is wrapped in parentheses, so "Seq>2" becomes "(Seq>2)".
                strWhere = string.Format("({0})", (object)strparsedCondition, RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objSession, new object[] { "ProjId" }, null)));
                // Sorting is passed to the component as its OrderBy argument.
                objtempTestRunResults = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(objTestRunResults, null, "Load", new object[] { RuntimeHelpers.GetObjectValue(objSession), strWhere, Sorting }, new string[] { "Session", "Where", "OrderBy" }, null, new bool[] { true, true, true }));

                colTestRunResults = new List<TestRunResult>();
                objtemprs = RuntimeHelpers.GetObjectValue(objtempTestRunResults);
                // With zero rows, paging is skipped and an empty array is returned.
                if (!Operators.ConditionalCompareObjectEqual(NewLateBinding.LateGet(objtemprs, null, "RecordCount", new object[0], null, null, null), 0, false))
                {
                    // PageSize is set on the recordset before the page count is read and before
                    // AbsolutePage is positioned, because both depend on the page size in effect.
                    NewLateBinding.LateSet(RuntimeHelpers.GetObjectValue(objtemprs), null, "PageSize", new object[] { PageSize }, null, null);
                    // A PageNumber beyond the last page returns an empty array rather than raising
                    // an error.
                    if (PageNumber <= Utilities.GetPageCount(RuntimeHelpers.GetObjectValue(objtemprs)))
                    {
                        NewLateBinding.LateSet(RuntimeHelpers.GetObjectValue(objtemprs), null, "AbsolutePage", new object[] { PageNumber }, null, null);
                        i = 1;
                        // The loop stops at EOF or after PageSize rows, so the last page can be
                        // short: with 25 rows and PageSize 10, page 3 yields rows 21 to 25, which
                        // is 5 items.
                        while (Conversions.ToBoolean(Operators.AndObject(Operators.NotObject(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(objtemprs), null, "EOF", new object[0], null, null, null)), (object)(i <= PageSize))))
                        {
                            // A new object is created for each row, so the list never holds the
                            // same instance twice.
                            objTestRunResult = new TestRunResult();
                            object objTempRef = objTestRunResult;
                            Utilities.FillObjectFromRS(ref objTempRef, ref objtemprs);
                            objTestRunResult = (TestRunResult)objTempRef;
                            colTestRunResults.Add(objTestRunResult);
                            // The checked increment throws on overflow instead of wrapping,
                            // although i never goes past PageSize + 1.
                            i = checked(i + 1);
                            // MoveNext advances the cursor, and the next pass of the loop tests
                            // EOF again.
                            NewLateBinding.LateCall(RuntimeHelpers.GetObjectValue(objtemprs), null, "MoveNext", new object[0], null, null, null, true);
                        }
                    }
                }

                // The list becomes the returned array, which is empty whenever no rows were read.
                objRet = colTestRunResults.ToArray();
                return objRet;
            }

            /// <summary>
            /// This function must update an existing record in the uMES database,
            /// based on the information in the TestRunResult parameter
            /// </summary>
            public static void Update(AuthenticationData AuthenticationData, TestRunResult TestRunResult, bool SendEmailAlert)
            {
                //Local variable declarations
                //-----------------------------------------------------------
                object objSession;
                object objTestRunResults;
                object objtemprs;

                objSession = RuntimeHelpers.GetObjectValue(PersonManager.GetSession(AuthenticationData));

                // The session carries the entity code, the notes entity code and the form name for
                // the component's Update.
                NewLateBinding.LateIndexSet(objSession, new object[] { "EntityCode", EntityNames.TestRunResults }, null);
                NewLateBinding.LateIndexSet(objSession, new object[] { "NotesEntityCode", EntityNames.TestRunResults }, null);
                NewLateBinding.LateIndexSet(objSession, new object[] { "FormName", EntityNames.TestRunResults }, null);

                // When no alert is wanted, the session's Email entry is cleared to null; otherwise
                // it keeps whatever value the session already has.
                if (!SendEmailAlert) {
                    NewLateBinding.LateIndexSet(objSession, new object[] { "Email", null }, null);
                }

                // A TestRunResultId of 0 makes Update return without doing anything and without an
                // error.
                if (TestRunResult.TestRunResultId != 0)
                {
                    objTestRunResults = RuntimeHelpers.GetObjectValue(Interaction.CreateObject("lormeTro.TestRunResults", ""));
                    object[] arrGetArgs = new object[] { objSession, TestRunResult.TestRunResultId };
                    bool[] arrCopyBack = new bool[] { true, true };
                    // GetForUpdate is called with copy-back flags, so the component can replace
                    // the session held in arrGetArgs.
                    objtemprs = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(objTestRunResults, null, "GetForUpdate", arrGetArgs, new string[] { "Session", "TestRunResultId" }, null, arrCopyBack));
                    // If the session was copied back, the replacement is used for the later
                    // validation and Update calls.
                    if (arrCopyBack[0])
                    {
                        objSession = RuntimeHelpers.GetObjectValue(arrGetArgs[0]);
                    }

                // An empty recordset means no row has this id, which leads to the exception in the
                // else branch.
                if (Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(objtemprs), null, "EOF", new object[0], null, null, null))))
                    {
                        // Each column's value is set through the recordset field; TestRunResultId
                        // is not written, because it only identifies the row.
                        NewLateBinding.LateSetComplex(RuntimeHelpers.GetObjectValue(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objtemprs, new object[] { "TestRunItemId" }, null))), null, "value", new object[] { TestRunResult.TestRunItemId }, null, null, false, true);
                        NewLateBinding.LateSetComplex(RuntimeHelpers.GetObjectValue(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objtemprs, new object[] { "Seq" }, null))), null, "value", new object[] { TestRunResult.Seq }, null, null, false, true);
                        NewLateBinding.LateSetComplex(RuntimeHelpers.GetObjectValue(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objtemprs, new object[] { "IsStoppedOnFail" }, null))), null, "value", new object[] { TestRunResult.IsStoppedOnFail }, null, null, false, true);
                        NewLateBinding.LateSetComplex(RuntimeHelpers.GetObjectValue(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objtemprs, new object[] { "StatusCode" }, null))), null, "value", new object[] { TestRunResult.StatusCode }, null, null, false, true);
                        NewLateBinding.LateSetComplex(RuntimeHelpers.GetObjectValue(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objtemprs, new object[] { "Step" }, null))), null, "value", new object[] { TestRunResult.Step }, null, null, false, true);
                        NewLateBinding.LateSetComplex(RuntimeHelpers.GetObjectValue(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objtemprs, new object[] { "ExpectedResult" }, null))), null, "value", new object[] { TestRunResult.ExpectedResult }, null, null, false, true);
                        NewLateBinding.LateSetComplex(RuntimeHelpers.GetObjectValue(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objtemprs, new object[] { "ActualResult" }, null))), null, "value", new object[] { TestRunResult.ActualResult }, null, null, false, true);
                        NewLateBinding.LateSetComplex(RuntimeHelpers.GetObjectValue(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objtemprs, new object[] { "TestStepId" }, null))), null, "value", new object[] { TestRunResult.TestStepId }, null, null, false, true);

                        // Validation runs on the filled recordset before Update, and it takes the
                        // recordset by ref, so Update receives the recordset as validation left
                        // it.
                        Utilities.ValidateRecordset(RuntimeHelpers.GetObjectValue(objSession), ref objtemprs);
                        NewLateBinding.LateCall(RuntimeHelpers.GetObjectValue(objTestRunResults), null, "Update", new object[] { RuntimeHelpers.GetObjectValue(objSession), RuntimeHelpers.GetObjectValue(objtemprs) }, new string[] { "Session", "rs" }, null, new bool[] { true, true }, true);
                    }
                    else
                    {
                        // Thrown for a nonzero id that GetForUpdate could not find.
                        throw new zenriViaException(MessageStrings.InvalidTestRunResultId);
                    }
                }
            }
        }
}
