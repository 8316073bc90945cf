using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Reflection;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

using zenriVia.Application.DataObjects;
using zenriVia.Application.ManagementObjects;


using System.Xml.Serialization;

namespace zenriVia.Application
{
    /// <summary>
    /// Exception class for conditions
    /// </summary>
	[Serializable()]
    public class ConditionException : Exception
    {
        #region Private fields

        /// <summary>
        /// The message is kept here rather than passed to the base class, so Exception.Message does
        /// not return it; callers must use GetMessage.
        /// </summary>
        private String m_message;

        #endregion Private fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ConditionException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public ConditionException(String message)
        {
            m_message = message;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <returns></returns>
        public String GetMessage()
        {
            return m_message;
        }

        #endregion Methods
    }

    /// <summary>
    /// Class for generation array of conditions
    /// </summary>
    [XmlRoot("Conditions")]
    public class Condition
    {
        #region Fields (3)

        /// <summary>
        /// Array of conditions, which used by this condition
        /// </summary>
        [XmlElement("Conditions")]
        public Condition[] m_conditions;
        /// <summary>
        /// Enumeration of logical operation, that used by this condition
        /// </summary>
        [XmlAttribute("Operation")]
        public enumOperation m_operation;
        /// <summary>
        /// Array of condition items, that used by this condition
        /// </summary>
        [XmlElement("Items")]
        public ConditionItem[] m_items;
        /// <summary>
        /// Set by ToString to its last result but never read back, so every call builds the clause
        /// again.
        /// </summary>
        private String m_cache;

        #endregion Fields

        #region Constructors (2)

        /// <summary>
        /// Condition constructor for unary and binary logical operations
        /// </summary>
        /// <param name="operation">Type of logical operation</param>
        /// <param name="args">List of conditions</param>
        private Condition(enumOperation operation, params Condition[] args)
        {
            // Any operation other than AND, OR or NOT leaves both arrays null, and ToString then
            // falls through to "1=1".
            switch (operation)
            {
                case enumOperation.opAND:
                case enumOperation.opOR:
                    this.m_operation = operation;
                    // AND or OR with no arguments keeps an empty array, so ToString returns an
                    // empty string rather than "1=1".
                    this.m_conditions = args;
                    break;
                case enumOperation.opNOT:
                    this.m_operation = operation;
                    this.m_conditions = new Condition[1];
                    // NOT keeps only the first argument and ignores any others; an empty array
                    // throws IndexOutOfRangeException.
                    this.m_conditions[0] = args[0];
                    break;
            }
            m_cache = String.Empty;
        }

        /// <summary>
        /// Condition constructor for nonary, unary and binary logical operations
        /// </summary>
        /// <param name="operation">Type of logical operation</param>
        /// <param name="args">List of condition items</param>
        private Condition(enumOperation operation, params ConditionItem[] args)
        {
            this.m_operation = operation;
            switch (operation)
            {
                case enumOperation.opLT:
                case enumOperation.opLTE:
                case enumOperation.opEQU:
                case enumOperation.opNOTEQU:
                case enumOperation.opGT:
                case enumOperation.opGTE:
                case enumOperation.opLIKE:
                case enumOperation.opNOTLIKE:
                    // Comparison and LIKE operators need exactly two items; extra items are
                    // dropped and fewer than two throws.
                    this.m_items = new ConditionItem[2];
                    this.m_items[0] = args[0];
                    this.m_items[1] = args[1];
                    break;
                case enumOperation.opIN:
                case enumOperation.opNOTIN:
                    // For IN and NOT IN, item 0 is the left side and item 1 wraps the whole value
                    // list as a single array item.
                    this.m_items = args;
                    break;
                case enumOperation.opNULL:
                case enumOperation.opNOTNULL:
                    this.m_items = new ConditionItem[1];
                    this.m_items[0] = args[0];
                    break;
            }
            this.m_cache = String.Empty;
        }

        /// <summary>
        /// Parameterless constructor required by XmlSerializer; it leaves every field null or
        /// default.
        /// </summary>
        public Condition()
        {
        }
        #endregion Constructors

        #region Methods (18)

        // Public Methods (18) 

        /// <summary>
        /// AND operation between conditions
        /// </summary>
        /// <param name="con">Conditions</param>
        /// <returns>Result condition</returns>
        public static Condition AND(params Condition[] con)
        {
            Condition result = new Condition(enumOperation.opAND, con);
            return result;
        }

        /// <summary>
        /// OR operation cetween conditions
        /// </summary>
        /// <param name="con">Conditions</param>
        /// <returns>Result condition</returns>
        public static Condition OR(params Condition[] con)
        {
            Condition result = new Condition(enumOperation.opOR, con);
            return result;
        }

        /// <summary>
        /// NOT operation for conditions
        /// </summary>
        /// <param name="con">Condition</param>
        /// <returns>Result condition</returns>
        public static Condition NOT(Condition con)
        {
            Condition result = new Condition(enumOperation.opNOT, new Condition[] { con });
            return result;
        }

        /// <summary>
        /// IN operation for condition item and list of objects
        /// </summary>
        /// <param name="con">Condition item</param>
        /// <param name="arr">List of objects</param>
        /// <returns>Result condition</returns>
        public static Condition IN(ConditionItem con, params object[] arr)
        {
            // With one value the list item becomes a scalar rather than tArray, and ToString then
            // emits "x IN (value)".
            Condition result = new Condition(enumOperation.opIN, new ConditionItem[] { con, new ConditionItem(arr) });
            return result;
        }

        /// <summary>
        /// NOT IN operation for condition item and list of objects
        /// </summary>
        /// <param name="con">Condition item</param>
        /// <param name="arr">List of objects</param>
        /// <returns>Result condition</returns>
        public static Condition notIN(ConditionItem con, params object[] arr)
        {
            Condition result = new Condition(enumOperation.opNOTIN, new ConditionItem[] { con, new ConditionItem(arr) });
            return result;
        }

        /// <summary>
        /// LT operation
        /// </summary>
        /// <param name="con">Condition item</param>
        /// <param name="con2">Condition item</param>
        /// <returns>Result condition</returns>
        public static Condition LT(ConditionItem con, object con2)
        {
            // Lets callers pass raw values; an existing ConditionItem is used as-is, so a field
            // can be compared with a field.
            if (!(con2 is ConditionItem))
                con2 = new ConditionItem(con2);
            Condition result = new Condition(enumOperation.opLT, new ConditionItem[] { con, (ConditionItem)con2 });
            return result;
        }

        /// <summary>
        /// LTE operation
        /// </summary>
        /// <param name="con">Condition item</param>
        /// <param name="con2">Condition item</param>
        /// <returns>Result condition</returns>
        public static Condition LTE(ConditionItem con, object con2)
        {
            if (!(con2 is ConditionItem))
                con2 = new ConditionItem(con2);
            Condition result = new Condition(enumOperation.opLTE, new ConditionItem[] { con, (ConditionItem)con2 });
            return result;
        }

        /// <summary>
        /// GT operation
        /// </summary>
        /// <param name="con">Condition item</param>
        /// <param name="con2">Condition item</param>
        /// <returns>Result condition</returns>
        public static Condition GT(ConditionItem con, object con2)
        {
            if (!(con2 is ConditionItem))
                con2 = new ConditionItem(con2);
            Condition result = new Condition(enumOperation.opGT, new ConditionItem[] { con, (ConditionItem)con2 });
            return result;
        }

        /// <summary>
        /// GTE operation
        /// </summary>
        /// <param name="con">Condition item</param>
        /// <param name="con2">Condition item</param>
        /// <returns>Result condition</returns>
        public static Condition GTE(ConditionItem con, object con2)
        {
            if (!(con2 is ConditionItem))
                con2 = new ConditionItem(con2);
            Condition result = new Condition(enumOperation.opGTE, new ConditionItem[] { con, (ConditionItem)con2 });
            return result;
        }

        /// <summary>
        /// EQU operation
        /// </summary>
        /// <param name="con">Condition item</param>
        /// <param name="con2">Condition item</param>
        /// <returns>Result condition</returns>
        public static Condition EQU(ConditionItem con, object con2)
        {
            if (!(con2 is ConditionItem))
                con2 = new ConditionItem(con2);
            Condition result = new Condition(enumOperation.opEQU, new ConditionItem[] { con, (ConditionItem)con2 });
            return result;
        }

        /// <summary>
        /// NOT EQU operation
        /// </summary>
        /// <param name="con">Condition item</param>
        /// <param name="con2">Condition item</param>
        /// <returns>Result condition</returns>
        public static Condition notEQU(ConditionItem con, Object con2)
        {
            if (!(con2 is ConditionItem))
                con2 = new ConditionItem(con2);
            Condition result = new Condition(enumOperation.opNOTEQU, new ConditionItem[] { con, (ConditionItem)con2 });
            return result;
        }

        /// <summary>
        /// LIKE operation
        /// </summary>
        /// <param name="con">Condition item</param>
        /// <param name="con2">Condition item</param>
        /// <returns>Result condition</returns>
        public static Condition LIKE(ConditionItem con, object con2)
        {
            if (!(con2 is ConditionItem))
                con2 = new ConditionItem(con2);
            Condition result = new Condition(enumOperation.opLIKE, new ConditionItem[] { con, (ConditionItem)con2 });
            return result;
        }

        /// <summary>
        /// NOT LIKE operation
        /// </summary>
        /// <param name="con">Condition item</param>
        /// <param name="con2">Condition item</param>
        /// <returns>Result condition</returns>
        public static Condition notLIKE(ConditionItem con, object con2)
        {
            if (!(con2 is ConditionItem))
                con2 = new ConditionItem(con2);
            Condition result = new Condition(enumOperation.opNOTLIKE, new ConditionItem[] { con, (ConditionItem)con2 });
            return result;
        }

        /// <summary>
        /// NULL operation
        /// </summary>
        /// <param name="con">Condition item</param>
        /// <returns>Result condition</returns>
        public static Condition NULL(ConditionItem con)
        {
            Condition result = new Condition(enumOperation.opNULL, new ConditionItem[] { con });
            return result;
        }

        /// <summary>
        /// NOT NULL operation
        /// </summary>
        /// <param name="con">Condition item</param>
        /// <returns>Result condition</returns>
        public static Condition notNULL(ConditionItem con)
        {
            Condition result = new Condition(enumOperation.opNOTNULL, new ConditionItem[] { con });
            return result;
        }

        #region ConditionItems

        /// <summary>
        /// Generation of condition item with enumConditionType.tField type.
        /// </summary>
        /// <param name="FieldName">Field name to use in condition item</param>
        /// <returns>Condition item with enumConditionType.tField type.</returns>
        public static ConditionItem Field(params string[] FieldName)
        {
            // Passing two names gives a two-part field, which ToString and AssertConditionValid
            // both reject.
            ConditionItem result = new ConditionItem(enumConditionType.tField, FieldName);
            return result;
        }

        /// <summary>
        /// Generation of condition item with enumConditionType.tSQLstring type.
        /// </summary>
        /// <param name="str">SQL string to use in condition item</param>
        /// <returns>Condition item with enumConditionType.tSQLstring type.</returns>
        public static ConditionItem SQL(String str)
        {
            ConditionItem result = new ConditionItem(enumConditionType.tSQLstring, str);
            return result;
        }

        /// <summary>
        /// Generation of condition item with enumConditionType.tSQLstring type for SQL statement parameter.
        /// </summary>
        /// <returns>Condition item with enumConditionType.tSQLstring type for SQL statement parameter.</returns>
        public static ConditionItem Param()
        {
            // Builds a tSQLstring item holding "?"; ConditionItem.ToString throws for any
            // tSQLstring other than getdate(), so this item cannot be rendered.
            ConditionItem result = new ConditionItem(enumConditionType.tSQLstring, "?");
            return result;
        }
        #endregion ConditionItems

        /// <summary>
        /// SQL WHERE clause generation
        /// </summary>
        /// <returns>SQL WHERE clause</returns>
        public override string ToString()
        {
            String ret = String.Empty;
            switch (m_operation)
            {
                case enumOperation.opAND:
                case enumOperation.opOR:
                    // Each child is wrapped in parentheses, so nesting keeps its precedence:
                    // AND(a, OR(b, c)) gives "(a) AND ((b) OR (c))".
                    foreach (Condition con in m_conditions)
                    {
                        // The separator is added only after the first child, so an empty child
                        // string produces a doubled separator.
                        if (!String.IsNullOrEmpty(ret))
                        {
                            if (this.m_operation == enumOperation.opAND)
                                ret = ret + " AND ";
                            else
                                ret = ret + " OR ";
                        }
                        ret = ret + "(" + con.ToString() + ")";
                    }
                    break;
                case enumOperation.opNOT:
                    ret = "NOT (" + m_conditions[0].ToString() + ")";
                    break;
                case enumOperation.opGT:
                    ret = m_items[0].ToString() + " > " + m_items[1].ToString();
                    break;
                case enumOperation.opGTE:
                    ret = this.m_items[0].ToString() + " >= " + m_items[1].ToString();
                    break;
                case enumOperation.opLT:
                    ret = this.m_items[0].ToString() + " < " + m_items[1].ToString();
                    break;
                case enumOperation.opLTE:
                    ret = this.m_items[0].ToString() + " <= " + m_items[1].ToString();
                    break;
                case enumOperation.opEQU:
                    ret = this.m_items[0].ToString() + " = " + m_items[1].ToString();
                    break;
                case enumOperation.opNOTEQU:
                    ret = this.m_items[0].ToString() + " <> " + m_items[1].ToString();
                    break;
                case enumOperation.opIN:
                    ret = this.m_items[0].ToString() + " IN (" + m_items[1].ToString() + ")";
                    break;
                case enumOperation.opNOTIN:
                    ret = this.m_items[0].ToString() + " NOT IN (" + m_items[1].ToString() + ")";
                    break;
                case enumOperation.opNULL:
                    ret = this.m_items[0].ToString() + " IS NULL";
                    break;
                case enumOperation.opNOTNULL:
                    ret = this.m_items[0].ToString() + " IS NOT NULL";
                    break;
                case enumOperation.opLIKE:
                    ret = this.m_items[0].ToString() + " LIKE " + m_items[1].ToString();
                    break;
                case enumOperation.opNOTLIKE:
                    ret = this.m_items[0].ToString() + " NOT LIKE " + m_items[1].ToString();
                    break;
                default:
                    // A default-constructed or deserialized condition with no operation matches
                    // every row.
                    ret = "1=1";
                    break;
            }
            this.m_cache = ret;
            return this.m_cache;
        }

        /// <summary>
        /// Throws ConditionException unless every field named in the tree is a public property of
        /// obj's type, so a filter can only use real columns.
        /// </summary>
        public void AssertConditionValid(object obj)
        {
            if (m_items == null)
            {
                // A node with neither items nor child conditions is treated as malformed.
                if (m_conditions == null) throw new ConditionException("Invalid condition");
                foreach (Condition c in m_conditions)
                {
                    c.AssertConditionValid(obj);
                }

                return;
            }

            foreach (var item in m_items)
            {
                if (item.m_type == enumConditionType.tField)
                {
                    // Two-part field names are rejected here, and the message shows both parts
                    // joined together.
                    if (item.m_value.Length > 1)
                    {
                        string FieldName = null;

                        foreach (string s in item.m_value)
                        {
                            FieldName = FieldName + s;
                        }

                        throw new ConditionException("Invalid field name: " + FieldName + " in condition");
                    }

                    // The property lookup is case-sensitive and includes only public members.
                    if (obj.GetType().GetProperty(item.m_value[0].ToString()) == null)
                        throw new ConditionException("Invalid field name: " + item.m_value[0].ToString() + " in condition");
                }

            }
        }
        #endregion Methods
    }

    /// <summary>
    /// Class for condition item generation
    /// </summary>
    public class ConditionItem
    {
        #region Fields (1)

        /// <summary>
        /// Type of condition item
        /// </summary>
        [XmlAttribute("Type")]
        public enumConditionType m_type;

        /// <summary>
        /// Value of condition item
        /// </summary>
        [XmlElement("Value")]
        public object[] m_value;

        #endregion Fields

        #region Constructors (2)

        /// <summary>
        /// Condition constructor for condition with specified type
        /// </summary>
        /// <param name="conType">Type of condition item</param>
        /// <param name="value">Value of condition item</param>
        internal ConditionItem(enumConditionType conType, params object[] value)
        {
            // Only tSQLstring and tField are handled; any other type leaves m_value null.
            m_type = conType;
            switch (conType)
            {
                case enumConditionType.tSQLstring:
                    m_value = new object[1];
                    m_value[0] = value[0];
                    break;
                case enumConditionType.tField:
                    // Only the first two names are kept; ToString accepts only a single name.
                    if (value.Length == 1)
                    {
                        m_value = new object[1];
                        m_value[0] = value[0];
                    }
                    else
                    {
                        m_value = new object[2];
                        m_value[0] = value[0];
                        m_value[1] = value[1];
                    }
                    break;
            }
        }

        /// <summary>
        /// Constructor of condition item
        /// </summary>
        /// <param name="value">Value of condition item</param>
        internal ConditionItem(params object[] value)
        {
            // Several values make an array item used by IN; a single value is typed by its runtime
            // type, and an empty array throws.
            if (value.Length > 1)
            {
                m_type = enumConditionType.tArray;
                m_value = value;
            }
            else
            {
                if (value[0] is String)
                {
                    m_type = enumConditionType.tString;
                    m_value = new object[1];
                    m_value[0] = value[0];
                }
                else
                    if (value[0] is DateTime)
                    {
                        m_type = enumConditionType.tDate;
                        m_value = new object[1];
                        m_value[0] = value[0];
                    }
                    else
                        if (value[0] is ConditionItem)
                        {
                            m_type = enumConditionType.tConditionItem;
                            m_value = new object[1];
                            m_value[0] = value[0];
                        }
                        else
                        {
                            // Numbers, bools and null fall here; a null value then gives empty
                            // text in ToString, and so invalid SQL.
                            m_type = enumConditionType.tConst;
                            m_value = new object[1];
                            m_value[0] = value[0];
                        }
            }
        }

        /// <summary>
        /// Parameterless constructor required by XmlSerializer.
        /// </summary>
        public ConditionItem()
        {
        }
        #endregion Constructors

        #region Methods (1)

        /// <summary>
        /// Converting condition item to string
        /// </summary>
        /// <returns>Condition item as string</returns>
        public override string ToString()
        {
            String str = String.Empty;
            switch (m_type)
            {
                case enumConditionType.tField:
                    // A dotted name such as "t.Col" is rejected, so a field can never carry a
                    // table prefix.
                    if ((Strings.InStr(Conversions.ToString(m_value[0]), ".") == 0) & (m_value.Length == 1))
                    {
                        // Bracket-quoted, with any ] doubled: a]b becomes [a]]b].
                        str = "[" + m_value[0].ToString().Replace("]", "]]") + "]";
                    }
                    else throw new ConditionException("Incorrect format of field's name");
                    break;
                case enumConditionType.tArray:
                    foreach (object obj in m_value)
                    {
                        if (!String.IsNullOrEmpty(str)) str += " , ";
                        // Each element is wrapped again, so strings are quoted and numbers are
                        // not: {1, "a"} gives 1 , 'a'.
                        ConditionItem con = new ConditionItem(obj);
                        str += con.ToString();
                    }
                    break;
                case enumConditionType.tString:
                    str = QuoteLiteral(Conversions.ToString(m_value[0]));
                    break;
                case enumConditionType.tDate:
                    // A DateTime is rendered in ISO 8601 form with the invariant culture, so the SQL
                    // text does not depend on the server culture; a date sent as text goes in as sent.
                    str = QuoteLiteral(m_value[0] is DateTime ? ((DateTime)m_value[0]).ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture) : m_value[0].ToString());
                    break;
                default:
                    if (m_type == enumConditionType.tSQLstring)
                    {
                        // getdate() is the only raw SQL text allowed through; the comparison is
                        // case-sensitive.
                        if (Operators.ConditionalCompareObjectNotEqual(m_value[0], "getdate()", false))
                        {
                            throw new ConditionException("You can use only getdate() SQL function");
                        }
                        else
                        {
                            str = m_value[0].ToString();
                        }
                    }
                    else if (m_value[0] is String || m_value[0] is Char)
                    {
                        str = QuoteLiteral(m_value[0].ToString());
                    }
                    else
                    {
                        // Numbers go in unquoted, using the invariant culture.
                        str = Convert.ToString(m_value[0], CultureInfo.InvariantCulture);
                    }
                    break;
            }
            return str;
        }

        private static string QuoteLiteral(string value)
        {
            // Single quotes are doubled: O'Neil becomes 'O''Neil'.
            return "'" + value.Replace("'", "''") + "'";
        }

        #endregion Methods
    }
}
