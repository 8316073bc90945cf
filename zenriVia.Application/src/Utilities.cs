/*
 * Copies values between .NET objects, read by reflection, and late-bound recordset rows; builds
 * and runs parameterized SQL; and checks filter and sort input. FillObjectFromRS and
 * FillRSFromObject match property names to field names, and apply HTML decoding or encoding to
 * properties marked with EncodingFieldAttribute. FillCustomFieldNames and the Custom1..Custom90
 * loop handle ninety numbered custom fields. UpdateEntityFields composes an UPDATE with positional
 * placeholders, pairs each with a name/type/value triple from GetSqlParameter, and hands both to
 * RunSql, which calls the COM database component. TryToParseCondition deserializes a Condition
 * from XML and checks the sort through ValidateSort, while the OleDbCommand overloads run commands
 * on a connection string taken from configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Microsoft.VisualBasic.CompilerServices;
using zenriVia.Application.My.Resources;
using HttpUtility = System.Web.HttpUtility;
using Microsoft.VisualBasic;
using System.Configuration;
using System.Collections;
using System.Data;
using System.Reflection;
using System.Data.OleDb;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Microsoft.VisualBasic.Logging;

namespace zenriVia.Application
{
    /// <summary>
    /// Implements utility methods
    /// </summary>
    public class Utilities
    {
        #region "Public"

        /// <summary>
        /// Stores recorset values into object fields using reflection
        /// </summary>
        /// <param name="obj">Object id which items will be inserted</param>
        /// <param name="row">Object from which plain list of values will be extracted</param>
        public static void FillObjectFromRS(ref Object obj, ref Object row)
        {
            // objType is captured before the try so the catch can name the object type in its
            // message.
            Type objType = obj.GetType();
            // Declared outside the loop so the catch can report the last property looked up; it is
            // null when the failure came before any lookup or when the last field matched no
            // property.
            PropertyInfo property = null;
            Object objValue;

            try
            {
                // row is read through late binding: its Fields collection is enumerated and each
                // field's Name and Value are read. Fields whose name matches no public property,
                // or only a read-only one, are skipped without error.
                foreach (var item in (IEnumerable)NewLateBinding.LateGet(row, null, "Fields", new object[] { }, null, null, null))
                {
                    property = objType.GetProperty(Conversions.ToString(NewLateBinding.LateGet(item, null, "Name", new object[] { }, null, null, null)));
                    if (property != null)
                    {
                        if (property.CanWrite) //at the same time check if writable
                        {
                            // A DBNull field value sets the property to null rather than leaving
                            // its previous value in place.
                            if (Information.IsDBNull(RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(item, null, "Value", new object[] { }, null, null, null))))
                            {
                                property.SetValue(RuntimeHelpers.GetObjectValue(obj), null, null);
                            }
                            else 
                            {
                                // Type names are compared, so a property declared as Decimal takes
                                // this branch; Nullable<Decimal> has the name "Nullable`1" and
                                // does not.
                                if (Operators.CompareString(property.PropertyType.Name, typeof(Decimal).Name, false) == 0)
                                {
                                    if (NewLateBinding.LateGet(item, null, "Value", new object[] { }, null, null, null) == (object)typeof(Decimal))
                                    {
                                        objValue = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(item, null, "Value", new object[] { }, null, null, null));
                                    }
                                    else
                                    {
                                        // Decimal.Parse reads the field's text form using the
                                        // current culture; text that doesn't parse throws
                                        // FormatException, which the catch rethrows with the
                                        // object and property names.
                                        objValue = Decimal.Parse(Conversions.ToString(NewLateBinding.LateGet(item, null, "Value", new object[] { }, null, null, null)));
                                    }
                                }
                                else
                                {
                                    objValue = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(item, null, "Value", new object[] { }, null, null, null));
                                }
                                // Properties marked with EncodingFieldAttribute receive HtmlDecode
                                // of the value's string form, so "a &amp; b" in the recordset is
                                // stored as "a & b". This mirrors the HtmlEncode applied in
                                // FillRSFromObject.
                                if ((object)Attribute.GetCustomAttribute(property, typeof(EncodingFieldAttribute)) == null)
                                {
                                    property.SetValue(RuntimeHelpers.GetObjectValue(obj), RuntimeHelpers.GetObjectValue(objValue), null);
                                }
                                else
                                {
                                    property.SetValue(RuntimeHelpers.GetObjectValue(obj), HttpUtility.HtmlDecode(Conversions.ToString(objValue)), null);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrows as a plain Exception that keeps the original as InnerException and
                // extends the message with the object type and, when known, the property name.
                ProjectData.SetProjectError(ex);
                Exception exception = ex;
                if (property == null)
                {
                    throw new Exception(string.Format(exception.Message + ": object '{0}'.", objType.Name), exception);
                }

                throw new Exception(string.Format(exception.Message + ": object '{0}', field '{1}'.", objType.Name, property.Name), exception);  //added information into the message
            }
        }

        /// <summary>
        /// Updates recordset fields' values from object field 
        /// </summary>
        /// <param name="row">Plain recordset row which will be updated</param>
        /// <param name="obj">Object with data for update</param>
        public static void FillRSFromObject(Object row, Object obj)
        {
            Type objType = obj.GetType();
            PropertyInfo property = null;

            try
            {
                // Takes every public property not marked NotUpdatableFieldAttribute; the nested
                // query only filters and does not reorder. Each remaining name must exist as a
                // field in row, otherwise the late-bound index lookup fails and the catch reports
                // that property.
                foreach (PropertyInfo propertyInfo in (from p in (from p in objType.GetProperties() where p.GetCustomAttributes(typeof(NotUpdatableFieldAttribute), false).Length == 0 select p) select p))
                {
                    property = propertyInfo;
                    // Names starting with "CustomField" are skipped here; custom values are
                    // written separately by the Custom1..Custom90 loop below.
                    if (!property.Name.StartsWith("CustomField"))
                    {
                        object objValue;
                        //AOS 14706
                        if ((object)Attribute.GetCustomAttribute(property, typeof(EncodingFieldAttribute)) == null)
                        {
                            objValue = RuntimeHelpers.GetObjectValue(property.GetValue(RuntimeHelpers.GetObjectValue(obj), null));
                        }
                        else
                        {
                            // Marked properties are stored HTML-encoded, so "<b>" is written as
                            // "&lt;b&gt;"; FillObjectFromRS decodes them on the way back.
                            objValue = HttpUtility.HtmlEncode(RuntimeHelpers.GetObjectValue(property.GetValue(RuntimeHelpers.GetObjectValue(obj), null)));
                        } 
                        // With DateDefaultToDbNullAttribute, a value equal to new DateTime()
                        // (DateTime.MinValue) is written as DBNull, so an unset date becomes NULL
                        // in the row instead of that minimum value.
                        if ((object)Attribute.GetCustomAttribute(property, typeof(DateDefaultToDbNullAttribute)) == null)
                        {
                            NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(row, new object[] { property.Name }, null), null, "Value", new object[] { objValue }, null, null, false, true);
                        }
                        else
                        {
                            NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(row, new object[] { property.Name }, null), null, "Value", new object[] { Interaction.IIf(Operators.ConditionalCompareObjectEqual(objValue, new DateTime(), false), DBNull.Value, RuntimeHelpers.GetObjectValue(objValue)) }, null, null, false, true);
                        }
                    }
                }
                // For Custom subclasses, fields Custom1 through Custom90 are filled from
                // CustomFields indexes 0 through 89. CustomFields must therefore hold at least 90
                // entries, and row must have all ninety fields.
                if (objType.IsSubclassOf(typeof(DataObjects.Custom)))
                {
                    int n = 1;
                    do
                    {
                        // field index starts with " 1"
                        NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(row, new object[] { "Custom" + Conversions.ToString(n) }, null), null, "Value", new object[] { NewLateBinding.LateGet(obj, null, "CustomFields", new object[] { n - 1 }, null, null, null) }, null, null, false, true);
                        n = (n + 1);
                    }
                    while (n <= 90);
                }

            }
            catch (Exception ex)
            {
                // Unlike FillObjectFromRS, the UpdateException built here carries only the message
                // text; the original exception is not attached as InnerException.
                ProjectData.SetProjectError(ex);
                Exception exception = ex;
                if (property == null)
                {
                    throw new zenriVia.Application.Exceptions.UpdateException(string.Format(exception.Message + ": object '{0}'.", objType.Name));
                }
                throw new zenriVia.Application.Exceptions.UpdateException(string.Format(exception.Message + ": object '{0}', field '{1}'.", objType.Name, property.Name));  //added information into the message

            }
        }

        /// <summary>
        /// Puts custom fields names from the recordset into specific object fields
        /// </summary>
        /// <param name="entityCode">EG--PMTask--</param>
        /// <param name="projId">Id of project where needed custom fields names are stored</param>
        /// <param name="appCode"></param>
        /// <param name="where">Object that implements DataObjects.Custom</param>
        public static void FillCustomFieldNames(string entityCode, int projId, string appCode, DataObjects.Custom where)
        {
            // Each single quote in entityCode is doubled so the value stays inside the SQL
            // literal; projId is an int and is inserted as digits.
            string strSQLWhere = string.Format("EntityCode='{0}' AND ProjId={1}", Strings.Replace(entityCode, "'", "''"), projId);
            object objDB, testRs;
            string sDBConnectionString;
            string sSql = string.Format("SELECT * FROM {0} WHERE {1}", "View_CustomFieldNames", strSQLWhere);

            // The COM database component is created by ProgID. AppCode is set on it before
            // GetConnectionString is read from the same instance.
            objDB = RuntimeHelpers.GetObjectValue(Interaction.CreateObject("psDatabase.CommonDb", ""));
            NewLateBinding.LateSet(objDB, null, "AppCode", new object[] { appCode }, null, null);
            sDBConnectionString = Conversions.ToString(NewLateBinding.LateGet(objDB, null, "GetConnectionString", new object[] { }, null, null, null));
            var tmp = new object[] { sSql, sDBConnectionString };
            string[] argNames = { "Sql", "ConnectionString" };
            bool[] argsStatus = { true, true };
            // Named arguments with a true status array let the callee write back both values as
            // ByRef parameters; the two checks below copy any written values into the locals.
            object queryResult = NewLateBinding.LateGet(objDB, null, "RunRawSQLReturnRS", tmp, argNames, null, argsStatus);
            if (argsStatus[0]) // Sql ByRef
                sSql = (string)Conversions.ChangeType(tmp[0], typeof(string));
            if (argsStatus[1]) // ConnectionString ByRef
                sDBConnectionString = (string)Conversions.ChangeType(tmp[1], typeof(string));
            testRs = RuntimeHelpers.GetObjectValue(queryResult);

            // Only the first row of the result is read. With no rows, the custom field names are
            // left unchanged.
            if (Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(testRs, null, "EOF", new object[] { }, null, null, null))))
            {
                int CustomFieldNameCounter = 1;
                do
                {
                    // Columns Custom1 through Custom90 map to CustomFieldNames indexes 0 through
                    // 89. A DBNull column keeps whatever name was already at that index, so the
                    // array needs at least 90 slots.
                    if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(NewLateBinding.LateIndexGet(testRs, new object[] { string.Format("Custom{0}", CustomFieldNameCounter) }, null), null, "Value", new object[] { }, null, null, null))))
                    {
                        where.CustomFieldNames[CustomFieldNameCounter - 1] = Conversions.ToString(NewLateBinding.LateGet(NewLateBinding.LateIndexGet(testRs, new object[] { string.Format("Custom{0}", CustomFieldNameCounter) }, null), null, "Value", new object[] { }, null, null, null));
                    }
                    CustomFieldNameCounter = CustomFieldNameCounter + 1;
                }
                while (CustomFieldNameCounter <= 90);  //there are still 90 custom fields in TCM
            }
        }

        /// <summary>
        /// Returns normally only for one of the eighteen listed names; a null EntityCode fails at
        /// ToLower with NullReferenceException instead of the zenriViaException.
        /// </summary>
        public static void CheckEntityCode(string EntityCode)
        {
            // Matching ignores case. Any name not in this list throws zenriViaException before it
            // can reach a query.
            switch (EntityCode.ToLower())
            {
                case "bugs":
                case "defects":
                case "tests":
                case "testcases":
                case "releases":
                case "lists":
                case "files":
                case "fileexchanges":
                case "projectplans":
                case "projectplantasks":
                case "functionalspecs":
                case "testsets":
                case "automationruns":
                case "teststeps":
                case "contacts":
                case "testconfigurations":
                case "projecttasks":
                case "traceabilitylinks":
                    break;
                default:
                    throw new zenriVia.Application.Exceptions.zenriViaException(MessageStrings.InvalidEntityCode);

            }
        }

        /// <summary>
        /// With zero records the result is (0 + 10 - 1) \ 10 = 0; a PageSize of 0 makes the integer
        /// division throw DivideByZeroException.
        /// </summary>
        public static int GetPageCount(object rs)
        {
            // Page count is (RecordCount + PageSize - 1) \ PageSize, rounding up. For example,
            // 25 records with PageSize 10 give 34 \ 10 = 3. The recordset must already
            // have PageSize set.
            return Conversions.ToInteger(Operators.IntDivideObject(Operators.SubtractObject(Operators.AddObject(NewLateBinding.LateGet(rs, null, "RecordCount", new object[] { }, null, null, null), NewLateBinding.LateGet(rs, null, "PageSize", new object[] { }, null, null, null)), 1), NewLateBinding.LateGet(rs, null, "PageSize", new object[] { }, null, null, null)));
        }

        /// <summary>
        /// Builds one UPDATE with a "?" placeholder per field and a parameter list in the same
        /// order, since OLE DB placeholders are positional. For fields Title and DateUpdated with
        /// PKName Id and Table T, the SQL is "UPDATE T SET Title=?, DateUpdated=?  WHERE Id=?" with
        /// three parameters in that order.
        /// </summary>
        public static void UpdateEntityFields(string AppCode, object EntityObject, List<string> FieldsNames, string Table, string PKName, int PKId)
        {
            string sqlVal;
            Object fieldValue;
            List<object> parameters = new List<object>();
            Object sqlParameter;
            bool isDateUpdatedEncountered = false;

            sqlVal = "UPDATE " + Table + " SET ";
            foreach (var fieldName in FieldsNames)
            {
                // The primary key is matched case-insensitively and kept out of the SET list, so
                // it appears only in the WHERE clause.
                if (!StringCompareIgnoreCase(fieldName, PKName))
                {
                    if (StringCompareIgnoreCase(fieldName, "DateUpdated"))
                    {
                        isDateUpdatedEncountered = true;
                    }
                    sqlVal = sqlVal + fieldName + "=?, ";
                    // Each field name must be a public property of EntityObject; otherwise
                    // GetFieldValueByName throws UpdateException before any SQL runs.
                    fieldValue = RuntimeHelpers.GetObjectValue(GetFieldValueByName(fieldName, RuntimeHelpers.GetObjectValue(EntityObject)));
                    sqlParameter = RuntimeHelpers.GetObjectValue(GetSqlParameter(fieldName, RuntimeHelpers.GetObjectValue(fieldValue), RuntimeHelpers.GetObjectValue(EntityObject)));
                    parameters.Add(RuntimeHelpers.GetObjectValue(sqlParameter));
                }
            }
            // When DateUpdated is not among the fields, the server's GetDate() fills it, and
            // appending it after the trailing ", " completes the list so no comma needs removing.
            // With only Title, the SQL is "UPDATE T SET Title=?, DateUpdated=GetDate()  WHERE
            // Id=?".
            if (!isDateUpdatedEncountered)
            {
                sqlVal += "DateUpdated=GetDate() ";
            }
            else
            {
                //remove last comma.
                sqlVal = sqlVal.Remove(sqlVal.LastIndexOf(",", StringComparison.Ordinal), 1);
            }
            sqlVal = sqlVal + " WHERE " + PKName + "=?";
            // The key's parameter value is PKId, but its OleDbType still comes from the entity's
            // property named PKName, so the entity must expose that property.
            sqlParameter = RuntimeHelpers.GetObjectValue(GetSqlParameter(PKName, PKId, RuntimeHelpers.GetObjectValue(EntityObject)));
            parameters.Add(RuntimeHelpers.GetObjectValue(sqlParameter));
            RunSql(sqlVal, AppCode, parameters);
        }

        #endregion

        #region "Helpers"

        /// <summary>
        /// Gets object value for specific field using reflection
        /// </summary>
        /// <param name="FieldName">Name of field which value will be extracted</param>
        /// <param name="EntityObject">Object that will be sql parameter for SQL query</param>
        /// <returns></returns>
        public static object GetFieldValueByName(string FieldName, object EntityObject)
        {
            // GetProperty matches the exact, case-sensitive name of a public property.
            PropertyInfo fieldInfo = EntityObject.GetType().GetProperty(FieldName);

            if (fieldInfo == null)
            {
                throw new Exceptions.UpdateException(string.Format(MessageStrings.ObjectHasNoField, EntityObject.GetType().Name, FieldName));
            }
            return fieldInfo.GetValue(EntityObject,null);
        }

        /// <summary>
        /// Composes SQL parameter using object field for SQL query
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="Value"></param>
        /// <param name="EntityObject">Object that will be sql parameter for SQL query</param>
        /// <returns></returns>
        public static object GetSqlParameter(string Name, object Value, object EntityObject)
        {
            PropertyInfo fieldInfo = EntityObject.GetType().GetProperty(Name);

            if (fieldInfo == null)
            {
                throw new Exceptions.UpdateException(string.Format(MessageStrings.ObjectHasNoField, EntityObject.GetType().Name, Name));
            }
            // The OleDbType is chosen by the property's type name; any other type, including
            // "Nullable`1" for nullable value types, stays OleDbType.Empty.
            OleDbType type = OleDbType.Empty;
            string str = fieldInfo.PropertyType.Name;
            if (Operators.CompareString(str, typeof(System.DateTime).Name, false) == 0)
            {
                type = OleDbType.DBTimeStamp;
            }
            else if (Operators.CompareString(str, typeof(int).Name, false) == 0)
            {
                type = OleDbType.Integer;
            }
            else if (Operators.CompareString(str, typeof(decimal).Name, false) == 0)
            {
                type = OleDbType.Decimal;
            }
            else if (Operators.CompareString(str, typeof(double).Name, false) == 0)
            {
                type = OleDbType.Double;
            }
            else if (Operators.CompareString(str, typeof(string).Name, false) == 0)
            {
                type = OleDbType.VarChar;
            }
            // The value comes from the Value argument, not from the property, and the
            // three-element layout {name, OleDbType, value} is what RunSql passes on as one entry
            // of its parameter array.
            object[] objArray = new object[3];
            objArray[0] = Name;
            objArray[1] = type;
            objArray[2] = RuntimeHelpers.GetObjectValue(Value);
            return objArray;
        }


        /// <summary>
        /// Compares Strings ignoring case
        /// </summary>
        /// <param name="StringValueA"></param>
        /// <param name="StringValueB"></param>
        /// <returns></returns>
        public static bool StringCompareIgnoreCase(string StringValueA, string StringValueB)
        {
            // Uses the current culture with case ignored; two nulls compare equal, and null
            // against any non-null string does not.
            return String.Compare(StringValueA, StringValueB, true) == 0;
        }


        /// <summary>
        /// Runs SQL and adds array of parameters
        /// </summary>
        /// <param name="SQL"></param>
        /// <param name="AppCode"></param>
        /// <param name="Params"></param>
        public static void RunSql(string SQL, string AppCode, List<object> Params)
        {
            object objDB;
            // Each call creates a new COM instance. The connection argument is the fixed string
            // "LOCAL" and the command type is Text, so SQL is passed as a statement.
            objDB = RuntimeHelpers.GetObjectValue(Interaction.CreateObject("psDatabase.CommonDb", ""));
            NewLateBinding.LateSet(objDB, null, "AppCode", new object[] { AppCode }, null, null);
            var tmp = new object[] { SQL, "LOCAL", Params.ToArray(), CommandType.Text };
            string[] argNames = { "strSP", "ConnectionString", "Params", "CommandType" };
            bool[] argsStatus = { true, false, false, false };
            // Params is flattened into an object array of the triples built by GetSqlParameter.
            // Only SQL is flagged ByRef, and writing it back changes only this method's local
            // copy.
            NewLateBinding.LateCall(objDB, null, "RunSPArray", tmp, argNames, null, argsStatus, true);
            if (argsStatus[0]) // SQL ByRef
                SQL = (string)Conversions.ChangeType(tmp[0], typeof(string));
        }

        /// <summary>
        /// Tries to parse condition and sorting into a conditin string
        /// </summary>
        /// <param name="XmlString"></param>
        /// <param name="Sorting"></param>
        /// <param name="PageSize"></param>
        /// <param name="PageNumber"></param>
        /// <param name="objectInstance"></param>
        /// <returns></returns>
        public static string TryToParseCondition(string XmlString, string Sorting, int PageSize, int PageNumber, object objectInstance) //aos-14692 added parameter objectInstance.
        {
            // The limits are checked before any parsing: PageSize or PageNumber below 0, Sorting
            // over 512 characters, or XmlString over 1,048,576 characters throw
            // ConditionException. Strings.Len treats null as length 0, so null strings pass these
            // checks.
            var xs = new XmlSerializer(typeof(Condition));

            // can't validate objectInstance as null.  
            if (PageSize < 0)
            {
                throw new ConditionException("PageSize must be >= 0");
            }
            if (PageNumber < 0)
            {
                throw new ConditionException("PageNumber must be >= 1");
            }
            if (Strings.Len(Sorting) > 512)
            {
                throw new ConditionException("Sorting string is very long");
            }
            if (Strings.Len(XmlString) > 1048576)
            {
                throw new ConditionException("Condition XML is too long");
            }
            else
            {
                try
                {
                    string ParseCondition;
                    // Null, empty or whitespace-only XML means no filter and yields "1=1", which
                    // holds for every row.
                    if (Strings.Len(Strings.Trim(XmlString)) > 0)
                    {
                        // XmlSerializer.Deserialize reports malformed XML, or a root element that
                        // doesn't match Condition, as InvalidOperationException, which is caught
                        // below.
                        Condition Query = (Condition)xs.Deserialize(new StringReader(XmlString));
                        Query.AssertConditionValid(objectInstance);   //  can't validate a null objectInstance.  
                        ParseCondition = Query.ToString();
                    }
                    else
                    {
                        ParseCondition = "1=1";
                    }
                    // Sorting is validated after the condition, so a bad condition is reported
                    // first. The returned string contains only the condition, not the sort.
                    ValidateSort(Sorting, objectInstance);  //  can't validate a null objectInstance.
                    return ParseCondition;
                }
                catch (ConditionException ex)
                {
                    ProjectData.SetProjectError(ex);
                    ConditionException e = ex;
                    // Condition errors are rethrown as a new ConditionException carrying the text
                    // from GetMessage.
                    throw new ConditionException(e.GetMessage());
                }
                catch (InvalidOperationException ex)
                {
                    ProjectData.SetProjectError(ex);
                    InvalidOperationException e = ex;
                    // XML failures surface only as the text "XML Error"; the original detail is
                    // not carried.
                    throw new System.Exception("XML Error");
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    Exception e = ex;
                    // Any other failure becomes an Exception with the default message and no inner
                    // exception.
                    throw new System.Exception();
                }
            }
        }

        /// <summary>
        /// Validates sorting order
        /// </summary>
        /// <param name="sort"></param>
        /// <param name="obj"></param>
        public static void ValidateSort(string sort, object obj)
        {
            // Strings.Trim turns null into an empty string, and the VB comparison treats null as
            // empty, so a null or blank sort skips validation.
            if (Operators.CompareString(Strings.Trim(sort), null, false) != 0)
            {
                // For example, "Title, DateCreated DESC" splits into "Title" and "DateCreated
                // DESC"; each part is trimmed and then split on single spaces.
                string[] strings = Strings.Split(sort, ",", -1, CompareMethod.Binary);
                for (int i = 0; i < strings.Length; i = (int)(Conversions.ToLong(i) + 1L))
                {
                    string sortPart = strings[i];
                    sortPart = Strings.Trim(sortPart);
                    // More than one space between words yields extra empty tokens, so "Title
                    // DESC" gives three parts and throws.
                    string[] strings2 = Strings.Split(sortPart, " ", -1, CompareMethod.Binary);
                    if (strings2.Length > 2)
                    {
                        throw new ConditionException("Invalid string sort: " + sortPart);
                    }
                    // The only accepted second token is the exact uppercase "DESC"; "ASC" or
                    // "desc" throw, and a bare name has no second token to check.
                    if (strings2.Length == 2 && Operators.CompareString(strings2[1], "DESC", false) != 0)
                    {
                        throw new ConditionException("Invalid string sort: " + sortPart);
                    }
                    // Dotted names such as "t.Title" are rejected before the property lookup.
                    if (Strings.InStr(strings2[0], ".", CompareMethod.Binary) > 0)
                    {
                        throw new ConditionException("Invalid field name: " + strings2[0] + " in sort string");
                    }
                    // The name must be a public property of obj with exact case. A null obj throws
                    // NullReferenceException here whenever sort is non-blank.
                    if (obj.GetType().GetProperty(strings2[0]) == null)
                    {
                        throw new ConditionException("Invalid field name: " + strings2[0] + " in sort string");
                    }
                }
            }
        }

        /// <summary>
        /// Horizontally shift CustomFields array
        /// </summary>
        /// <param name="CustomFields"></param>
        /// <returns></returns>
        public static string[] ShiftCustomFields(string[] CustomFields)
        {
            // Prepending null shifts every entry up one index and grows the array by one, so
            // {"a","b"} becomes {null,"a","b"}. A null input throws ArgumentNullException from the
            // List constructor.
            List<string> fields = new List<string>(CustomFields);
            fields.Insert(0, null);
            return fields.ToArray();
        }

        #endregion

        #region "Run Queries"

        public static int RunSql(OleDbCommand command, string DBName = "zenriViaLogs")
        {
            int retval;
            // DBName names a connectionStrings entry and defaults to "zenriViaLogs". The connection
            // is disposed on exit, leaving the command tied to a closed connection.
            using (var conn = new OleDbConnection(ConfigurationManager.ConnectionStrings[DBName].ConnectionString))
            {
                command.Connection = conn;
                command.Connection.Open();
                // ExecuteNonQuery returns the number of rows affected, which is passed back to the
                // caller.
                retval = command.ExecuteNonQuery();
            }
            return retval;
        }

        /// <summary>
        /// ExecuteScalar returns the first column of the first row, or null when the query returns
        /// no rows. A DBName with no connectionStrings entry fails with NullReferenceException
        /// before the command runs.
        /// </summary>
        public static object RunSQLReturnScalar(OleDbCommand command, string DBName = "zenriViaLogs")
        {
            object retval;
            using (var conn = new OleDbConnection(ConfigurationManager.ConnectionStrings[DBName].ConnectionString))
            {
                command.Connection = conn;
                command.Connection.Open();
                retval = command.ExecuteScalar();
            }
            return retval;
        }

        public static bool RecordSetContainsField(object rs, string FieldName)
        {
            // Field names are compared with binary, case-sensitive comparison; a null rs returns
            // false without touching Fields.
            return rs != null && (from field in ((IEnumerable)NewLateBinding.LateGet(rs, null, "Fields", new object[] { }, null, null, null)).Cast<object>() where Operators.ConditionalCompareObjectEqual(NewLateBinding.LateGet(field, null, "Name", new object[] { }, null, null, null), FieldName, false) select field).Any();
        }

        public static DataSet RunSQLReturnDataSet(OleDbCommand command, string DBName = "zenriViaLogs")
        {
            DataSet retval;
            using (OleDbConnection conn = new OleDbConnection(ConfigurationManager.ConnectionStrings[DBName].ConnectionString))
            {
                command.Connection = conn;
                // The connection is not opened here; OleDbDataAdapter.Fill opens a closed
                // connection itself and closes it again after filling.
                OleDbDataAdapter da = new OleDbDataAdapter(command);
                retval = new DataSet();
                da.Fill(retval);
            }
            return retval;
        }

        /// <summary>
        /// Validates the recordset fields through the quick form validation component.
        /// </summary>
        /// <param name="session"></param>
        /// <param name="recordset"></param>
        /// <remarks></remarks>
        public static void ValidateRecordset(object session, ref object recordset )
        {
            // The COM component is created before the try, so a failure to create it is not
            // handled by the COMException catch below.
            var objCommonWebQF = RuntimeHelpers.GetObjectValue(Interaction.CreateObject("psProducts.psCommonWebQF", ""));
            try
            {
                object sessionObj = session;
                object formNameKey = "FormName";
                // The third argument is session["FormName"]. With all three flagged ByRef, values
                // written back by the component are copied into recordset and stored back into
                // session["FormName"].
                var tmp = new object[] { session, recordset, NewLateBinding.LateIndexGet(sessionObj, new object[] { formNameKey }, null) };
                bool[] argsStatus = { true, true, true };
                NewLateBinding.LateCall(objCommonWebQF, null, "ValidateQFFieldsRS", tmp, null, null, argsStatus, true);
                if (argsStatus[0]) // session ByRef
                    session = RuntimeHelpers.GetObjectValue(tmp[0]);
                if (argsStatus[1]) // recordset ByRef
                    recordset = RuntimeHelpers.GetObjectValue(tmp[1]);
                if (argsStatus[2]) // FormName ByRef
                    NewLateBinding.LateIndexSetComplex(sessionObj, new object[] { formNameKey, tmp[2] }, null, true, false);
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                ProjectData.SetProjectError(ex);
                System.Runtime.InteropServices.COMException errQF = ex;
                // Only the low 16 bits of the COM error code are compared. For example, 0x800403E8
                // masks to 0x03E8, which is 1000, and becomes an UpdateException with the COM
                // message.
                if ((errQF.ErrorCode & 65535) == 1000)
                {
                    throw new zenriVia.Application.Exceptions.UpdateException(errQF.Message);
                }
                // All other COMExceptions are cleared and swallowed, so the method returns
                // normally for them; exceptions that are not COMException still propagate.
                ProjectData.ClearProjectError();
            }
        }
        #endregion
    }
}
