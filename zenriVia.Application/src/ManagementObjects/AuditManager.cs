/*
 * Writes and reads audit rows for the current project through a late-bound COM audit object. Both
 * methods work on a session dictionary built by PersonManager.GetSession. Each method first passes
 * the entity code to Utilities.CheckEntityCode, then stores it in that session under "EntityCode",
 * so the COM call sees which entity the audit concerns. Add pushes an Audit's fields in by name
 * and copies back any the COM method changed. Load screens the caller's Where and OrderBy text,
 * adds the project and entity filter, and maps each recordset row into a new Audit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

using zenriVia.Application.DataObjects;


namespace zenriVia.Application.ManagementObjects
{
    /// <summary>
    /// Holds no state between calls; each call builds its own session through GetSession.
    /// </summary>
    public class AuditManager
    {
        /// <summary>
        /// Audit is both input and output: after the call its FKId, EntityCode, Title, OldValue and
        /// NewValue may hold values the COM Add method wrote back.
        /// </summary>
        public static void Add(AuthenticationData AuthenticationData, Audit Audit)
        {
            object Session = RuntimeHelpers.GetObjectValue(PersonManager.GetSession(AuthenticationData));
            Utilities.CheckEntityCode(Audit.EntityCode);
            // The session carries the entity code to the COM method alongside the explicit
            // EntityCode argument.
            NewLateBinding.LateIndexSet(Session, new object[] { "EntityCode", Audit.EntityCode }, null);
            object[] Arguments = new object[] { RuntimeHelpers.GetObjectValue(Session), Audit.FKId, Audit.EntityCode, Audit.Title, Audit.OldValue, Audit.NewValue };
            // All six flags start true, so every argument may be copied back; the late binder
            // clears the flag of any argument the target takes by value, so a flag still true
            // after the call marks a by-reference parameter.
            bool[] CopyBack = new bool[] { true, true, true, true, true, true };
            // Arguments are matched to the COM method's parameters by the names in the string
            // array, not by position; the final true tells the binder to discard the return value.
            NewLateBinding.LateCall(RuntimeHelpers.GetObjectValue(Interaction.CreateObject("lormeTro.Audits")), null, "Add", Arguments, new string[] { "Session", "FKId", "EntityCode", "Title", "OldValue", "NewValue" }, null, CopyBack, true);
            // Index 0 is the session and is never copied back; indexes 1 to 5 map one-to-one onto
            // Audit properties.
            if (CopyBack[1])
                Audit.FKId = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(Arguments[1]));
            if (CopyBack[2])
                Audit.EntityCode = Conversions.ToString(RuntimeHelpers.GetObjectValue(Arguments[2]));
            if (CopyBack[3])
                Audit.Title = Conversions.ToString(RuntimeHelpers.GetObjectValue(Arguments[3]));
            if (CopyBack[4])
                Audit.OldValue = Conversions.ToString(RuntimeHelpers.GetObjectValue(Arguments[4]));
            if (CopyBack[5])
                Audit.NewValue = Conversions.ToString(RuntimeHelpers.GetObjectValue(Arguments[5]));
        }

        /// <summary>
        /// Returns every matching row as a new Audit, always limited to the caller's ProjId and the
        /// given EntityCode; an empty list means no rows. Where must not be null, since it is
        /// upper-cased before anything else touches it.
        /// </summary>
        public static List<Audit> Load(AuthenticationData AuthenticationData, string EntityCode = "", string Fields = "*", string Where = "", string OrderBy = "")
        {
            List<Audit> generatedPSCloudListTable = new List<Audit>();
            object Session = RuntimeHelpers.GetObjectValue(PersonManager.GetSession(AuthenticationData));
            Utilities.CheckEntityCode(EntityCode);
            NewLateBinding.LateIndexSet(Session, new object[] { "EntityCode", EntityCode }, null);
            // Rejects Where if it contains, ignoring case, any of the listed keywords followed by
            // a space, a semicolon, or a digit followed by x and a hex digit such as 0x1F. The
            // match is on substrings, so such text inside a quoted literal is rejected too.
            if ((Where.ToUpper().Contains("UNION ") | Where.ToUpper().Contains("INSERT ") | Where.ToUpper().Contains("UPDATE ") | Where.ToUpper().Contains("DELETE ") | Where.ToUpper().Contains("TRUNCATE ") | Where.ToUpper().Contains("DROP ") | Where.ToUpper().Contains(";")) | Regex.IsMatch(Where, @"[0-9][xX][0-9a-fA-F]"))
                throw new System.Exception("Possible SQL Injection (Where)");

            // The && binds looser than the | chain, so a null OrderBy skips the whole test and
            // reaches the COM Load as null.
            if (OrderBy != null && OrderBy.ToUpper().Contains("UNION ") | OrderBy.ToUpper().Contains("INSERT ") | OrderBy.ToUpper().Contains("UPDATE ") | OrderBy.ToUpper().Contains("DELETE ") | OrderBy.ToUpper().Contains("TRUNCATE ") | OrderBy.ToUpper().Contains("DROP ") | OrderBy.ToUpper().Contains(";") | Regex.IsMatch(OrderBy, @"[0-9][xX][0-9a-fA-F]"))
                throw new System.Exception("Possible SQL Injection (OrderBy)");

            // Doubling single quotes keeps EntityCode inside one SQL string literal, so O'X
            // becomes O''X; a null EntityCode becomes an empty literal.
            string SafeEntityCode = (EntityCode ?? "").Replace("'", "''");
            if (Where.Trim().Length > 0)
            {
                // The parentheses stop an OR in the caller's clause from escaping the project
                // filter. With ProjId 7 and EntityCode Bugs, the Where "A=1 OR B=2" becomes "(A=1
                // OR B=2) AND Projid=7 AND EntityCode='Bugs'".
                Where = "(" + Where + ")" + string.Format(" AND Projid={0} AND EntityCode='{1}'", AuthenticationData.ProjId, SafeEntityCode);
            }
            else
            {
                // A blank Where sends only the project and entity filter, for example " Projid=7
                // AND EntityCode='Bugs'".
                Where = string.Format(" Projid={0} AND EntityCode='{1}'", AuthenticationData.ProjId, SafeEntityCode);
            }

            // Load returns a recordset-like object read through late binding: EOF, a field indexer
            // whose items expose Value, and MoveNext.
            object reader = NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(Interaction.CreateObject("lormeTro.Audits")), null, "Load", new object[] { RuntimeHelpers.GetObjectValue(Session), Where, OrderBy }, new string[] { "Session", "Where", "OrderBy" }, null, null);
            reader = RuntimeHelpers.GetObjectValue(reader);
            // NotObject turns EOF into "not at end"; an empty result never enters the loop and the
            // method returns an empty list.
            while (Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(reader, null, "EOF", new object[0], null, null, null))))
            {
                Audit generatedPSCloudListFields = new Audit();

                // Every column follows this pattern. A DBNull field leaves the property as the new
                // Audit has it. A value that fails conversion gets a fallback (0 for numbers, an
                // empty string for text) instead of aborting the whole load.
                if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(reader, new object[1] { "FKId" }, null))))
                {
                    try
                    {
                        generatedPSCloudListFields.FKId = Conversions.ToInteger(NewLateBinding.LateGet(NewLateBinding.LateIndexGet(reader, new object[1] { "FKId" }, null), null, "Value", new object[0], null, null, null));
                    }
                    catch (System.Exception ex)
                    {
                        // SetProjectError and ClearProjectError keep the Visual Basic Err state in
                        // step with the caught exception; the exception itself is then discarded.
                        ProjectData.SetProjectError(ex);
                        System.Exception exception = ex;
                        generatedPSCloudListFields.FKId = 0;
                        ProjectData.ClearProjectError();
                    }
                }

                if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(reader, new object[1] { "EntityCode" }, null))))
                {
                    try
                    {
                        generatedPSCloudListFields.EntityCode = Conversions.ToString(NewLateBinding.LateGet(NewLateBinding.LateIndexGet(reader, new object[1] { "EntityCode" }, null), null, "Value", new object[0], null, null, null));
                    }
                    catch (System.Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        System.Exception exception2 = ex;
                        generatedPSCloudListFields.EntityCode = "";
                        ProjectData.ClearProjectError();
                    }
                }

                if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(reader, new object[1] { "ProjId" }, null))))
                {
                    try
                    {
                        generatedPSCloudListFields.ProjId = Conversions.ToInteger(NewLateBinding.LateGet(NewLateBinding.LateIndexGet(reader, new object[1] { "ProjId" }, null), null, "Value", new object[0], null, null, null));
                    }
                    catch (System.Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        System.Exception exception3 = ex;
                        generatedPSCloudListFields.ProjId = 0;
                        ProjectData.ClearProjectError();
                    }
                }

                if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(reader, new object[1] { "Title" }, null))))
                {
                    try
                    {
                        generatedPSCloudListFields.Title = Conversions.ToString(NewLateBinding.LateGet(NewLateBinding.LateIndexGet(reader, new object[1] { "Title" }, null), null, "Value", new object[0], null, null, null));
                    }
                    catch (System.Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        System.Exception exception4 = ex;
                        generatedPSCloudListFields.Title = "";
                        ProjectData.ClearProjectError();
                    }
                }

                if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(reader, new object[1] { "OldValue" }, null))))
                {
                    try
                    {
                        generatedPSCloudListFields.OldValue = Conversions.ToString(NewLateBinding.LateGet(NewLateBinding.LateIndexGet(reader, new object[1] { "OldValue" }, null), null, "Value", new object[0], null, null, null));
                    }
                    catch (System.Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        System.Exception exception5 = ex;
                        generatedPSCloudListFields.OldValue = "";
                        ProjectData.ClearProjectError();
                    }
                }

                if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(reader, new object[1] { "NewValue" }, null))))
                {
                    try
                    {
                        generatedPSCloudListFields.NewValue = Conversions.ToString(NewLateBinding.LateGet(NewLateBinding.LateIndexGet(reader, new object[1] { "NewValue" }, null), null, "Value", new object[0], null, null, null));
                    }
                    catch (System.Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        System.Exception exception6 = ex;
                        generatedPSCloudListFields.NewValue = "";
                        ProjectData.ClearProjectError();
                    }
                }

                if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(reader, new object[1] { "UpdateUserId" }, null))))
                {
                    try
                    {
                        generatedPSCloudListFields.UpdateUserId = Conversions.ToInteger(NewLateBinding.LateGet(NewLateBinding.LateIndexGet(reader, new object[1] { "UpdateUserId" }, null), null, "Value", new object[0], null, null, null));
                    }
                    catch (System.Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        System.Exception exception7 = ex;
                        generatedPSCloudListFields.UpdateUserId = 0;
                        ProjectData.ClearProjectError();
                    }
                }

                if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(reader, new object[1] { "DateCreated" }, null))))
                {
                    try
                    {
                        generatedPSCloudListFields.DateCreated = Conversions.ToDate(NewLateBinding.LateGet(NewLateBinding.LateIndexGet(reader, new object[1] { "DateCreated" }, null), null, "Value", new object[0], null, null, null));
                    }
                    catch (System.Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        System.Exception exception8 = ex;
                        // A date that cannot be converted gets a fixed fallback parsed from text
                        // under the current culture; day and month are both 1, so day-first and
                        // month-first cultures give the same value.
                        generatedPSCloudListFields.DateCreated = System.Convert.ToDateTime("1/1/1900");
                        ProjectData.ClearProjectError();
                    }
                }

                if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(reader, new object[1] { "UserName" }, null))))
                {
                    try
                    {
                        generatedPSCloudListFields.UserName = Conversions.ToString(NewLateBinding.LateGet(NewLateBinding.LateIndexGet(reader, new object[1] { "UserName" }, null), null, "Value", new object[0], null, null, null));
                    }
                    catch (System.Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        System.Exception exception9 = ex;
                        generatedPSCloudListFields.UserName = "";
                        ProjectData.ClearProjectError();
                    }
                }


                generatedPSCloudListTable.Add(generatedPSCloudListFields);
                // MoveNext must run after the row is read; without it EOF never turns true and the
                // loop never ends.
                NewLateBinding.LateCall(reader, null, "MoveNext", new object[0], null, null, null, true);
            }
            return generatedPSCloudListTable;
        }

    }
}
