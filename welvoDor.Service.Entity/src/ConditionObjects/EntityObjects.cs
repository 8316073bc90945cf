/*
 * Models a filter as a tree that can be read from XML, checked against an entity type, and
 * rendered as a query expression string. A Condition node either combines child nodes (AND, OR,
 * NOT) or compares ConditionItem operands. AssertConditionValid walks the tree and checks field
 * operands against the type's public properties, and ToString(Type) then renders the tree
 * recursively. Each ConditionItem turns its values into text, quoting strings and dates, joining
 * arrays and leaving numbers and field names bare. Rendering does not check field names, so
 * validation has to run first if unknown names should raise ConditionException.
 */
using System;
using System.Globalization;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;
using ZALNETIA.Common.Exceptions;

namespace welvoDor.Service.Entity.ConditionObjects
{
    #region Conditions
    [XmlRoot("Conditions")]
    public class Condition
    {
        /// <summary>
        /// XmlSerializer writes this enum by member name, so renaming an Operation member changes
        /// the XML that is accepted.
        /// </summary>
        [XmlAttribute("Operation")]
        public Operation Operation { get; set; }
        [XmlElement("Conditions")]
        public Condition[] Conditions { get; set; }
        /// <summary>
        /// Leaf operands; comparison operations read Items[0] and Items[1] and ignore any further
        /// items.
        /// </summary>
        [XmlElement("Items")]
        public ConditionItem[] Items { get; set; }

        /// <summary>
        /// A node with no items must have at least one child, and each child is validated
        /// recursively. A node with items is checked only for its tField items, each of which must
        /// hold exactly one value naming a public instance property of type. Child Conditions of a
        /// node that also has items, and the Operation itself, are not examined.
        /// </summary>
        public void AssertConditionValid(Type type)
        {
            if (Items == null || Items.Length == 0)//Conditions
            {
                if (Conditions == null || Conditions.Length == 0)
                    throw new ConditionException(ErrorMessages.InvalidCondition);
                else
                    foreach (Condition condition in Conditions)
                        condition.AssertConditionValid(type);
            }
            else//Items
                foreach (ConditionItem item in Items)
                    if (item.Type == ConditionType.tField)
                    {
                        if (item.Value == null || item.Value.Length == 0)
                            throw new ConditionException(ErrorMessages.FieldNameMustNotBeEmpty);
                        else if (item.Value.Length > 1)
                        {
                            // Joins every supplied value with a trailing space, so the values a
                            // and b yield "a b " inside the message.
                            StringBuilder builder = new StringBuilder();
                            foreach (object obj in item.Value)
                                builder.Append(obj).Append(" ");

                            throw new ConditionException(string.Format(ErrorMessages.InvalidFieldName, builder.ToString()));
                        }
                        else if (type.GetProperty(item.Value[0].ToString(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase) == null)
                            throw new ConditionException(string.Format(ErrorMessages.InvalidFieldName, item.Value[0].ToString()));
                    }
        }

        /// <summary>
        /// The type argument is used only by the NULL and NOT NULL cases and is passed on to
        /// children. Operands are not guarded: a comparison with fewer than two items throws
        /// IndexOutOfRangeException, and AND or OR with null Conditions throws
        /// NullReferenceException.
        /// </summary>
        public string ToString(Type type)
        {
            string conditionString = string.Empty;

            switch (Operation)
            {
                case Operation.opAND:
                case Operation.opOR:
                    foreach (Condition condition in Conditions)
                    {
                        // The separator goes before every child except the first, so children "a =
                        // 1" and "b = 2" under AND give "(a = 1) AND (b = 2)". With no children
                        // the result is an empty string.
                        if (!string.IsNullOrWhiteSpace(conditionString))
                            conditionString += Operation == Operation.opAND ? " AND " : " OR ";

                        conditionString += string.Format("({0})", condition.ToString(type));
                    }
                    break;
                case Operation.opNOT:
                    // Only the first child is negated; any further children are dropped.
                    conditionString = string.Format("not ({0})", Conditions[0].ToString(type));
                    break;
                case Operation.opGT:
                    conditionString = string.Format("{0} > {1}", Items[0].ToString(), Items[1].ToString());
                    break;
                case Operation.opGTE:
                    conditionString = string.Format("{0} >= {1}", Items[0].ToString(), Items[1].ToString());
                    break;
                case Operation.opLT:
                    conditionString = string.Format("{0} < {1}", Items[0].ToString(), Items[1].ToString());
                    break;
                case Operation.opLTE:
                    conditionString = string.Format("{0} <= {1}", Items[0].ToString(), Items[1].ToString());
                    break;
                case Operation.opEQU:
                    conditionString = string.Format("{0} = {1}", Items[0].ToString(), Items[1].ToString());
                    break;
                case Operation.opNOTEQU:
                    conditionString = string.Format("{0} != {1}", Items[0].ToString(), Items[1].ToString());
                    break;
                case Operation.opIN:
                    // The doubled braces are format escapes, so a field Status and an array item
                    // holding "A" and "B" give "Status in {'A' , 'B'}".
                    conditionString = string.Format("{0} in {{{1}}}", Items[0].ToString(), Items[1].ToString());
                    break;
                case Operation.opNOTIN:
                    conditionString = string.Format("{0} not in {{{1}}}", Items[0].ToString(), Items[1].ToString());
                    break;
                case Operation.opNULL:
                    // The operand's own ToString is used as the property name, which for a tField
                    // item is its bare value; a quoted string item would not match any property.
                    string fieldName = Items[0].ToString();
                    PropertyInfo info = type.GetProperty(fieldName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    // If the name matches no property, the clause becomes "1=1", which matches
                    // everything instead of failing.
                    if (info != null)
                    {
                        // Nullable value types and strings are tested for emptiness, and every
                        // other property type is compared with zero, so NULL on an int field Count
                        // gives "Count = 0".
                        if (Nullable.GetUnderlyingType(info.PropertyType) != null || info.PropertyType == typeof(string))
                            conditionString = string.Format("{0} is empty", fieldName);
                        else
                            conditionString = string.Format("{0} = 0", fieldName);
                    }
                    else
                        conditionString = "1=1";
                    break;
                case Operation.opNOTNULL:
                    // fieldName and info were declared in the opNULL section; switch sections
                    // share one scope, so they are only reassigned here.
                    fieldName = Items[0].ToString();
                    info = type.GetProperty(fieldName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    if (info != null)
                    {
                        if (Nullable.GetUnderlyingType(info.PropertyType) != null || info.PropertyType == typeof(string))
                            conditionString = string.Format("not ({0} is empty)", fieldName);
                        else
                            conditionString = string.Format("not ({0} = 0)", fieldName);
                    }
                    else
                        conditionString = "1=1";
                    break;
                case Operation.opLIKE:
                    conditionString = string.Format("{0} ~ {1}", Items[0].ToString(), Items[1].ToString());
                    break;
                case Operation.opNOTLIKE:
                    conditionString = string.Format("{0} !~ {1}", Items[0].ToString(), Items[1].ToString());
                    break;
                default:
                    // Unrecognised operation values render as the always-true "1=1".
                    conditionString = "1=1";
                    break;
            }

            return conditionString;
        }
    }
    public class ConditionItem
    {
        [XmlAttribute("Type")]
        public ConditionType Type { get; set; }
        /// <summary>
        /// Each array element is written as a separate Value element, while a field or scalar
        /// operand uses exactly one.
        /// </summary>
        [XmlElement("Value")]
        public object[] Value { get; set; }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create items during
        /// deserialization.
        /// </summary>
        public ConditionItem() { }

        /// <summary>
        /// Classifies a runtime value, and a null argument throws NullReferenceException at
        /// GetType. No path here produces tField or tSQLstring, so those types only arrive through
        /// the Type setter or deserialized XML.
        /// </summary>
        public ConditionItem(object Value)
        {
            Type vType = Value.GetType();

            if (vType.IsArray)//Condition is array
            {
                Type = ConditionType.tArray;
                // Callers must pass an array that converts to object[], such as string[]; an as
                // cast on an array of a value type such as int[] yields null.
                this.Value = Value as object[];
            }
            else if (vType == typeof(string))//Condition is string
            {
                Type = ConditionType.tString;
                this.Value = new object[1];
                this.Value[0] = Value;
            }
            else if (vType == typeof(DateTime))
            {
                Type = ConditionType.tDate;
                this.Value = new object[1];
                this.Value[0] = Value;
            }
            else if (vType == typeof(ConditionItem))
            {
                Type = ConditionType.tConditionItem;
                this.Value = new object[1];
                this.Value[0] = Value;
            }
            else//Condition is Fields Name or Const
            {
                Type = ConditionType.tConst;
                this.Value = new object[1];
                this.Value[0] = Value;
            }
        }

        /// <summary>
        /// Some types need a specific value shape and return an empty string when it is missing;
        /// tField, for example, renders only when it holds exactly one value.
        /// </summary>
        public override string ToString()
        {
            string itemString = string.Empty;

            switch (Type)
            {
                case ConditionType.tField:
                    if (Value.Length == 1)
                        itemString = Value[0].ToString();
                    break;
                case ConditionType.tArray:
                    // Each element is wrapped in a new ConditionItem so it gets its own quoting;
                    // the elements 1 and "x" render as "1 , 'x'".
                    foreach (object obj in Value)
                    {
                        if (!string.IsNullOrWhiteSpace(itemString))
                            itemString = itemString + " , ";

                        ConditionItem item = new ConditionItem(obj);
                        itemString = itemString + item.ToString();
                    }
                    break;
                case ConditionType.tString:
                    // Embedded apostrophes are doubled, so it's becomes 'it''s'.
                    itemString = string.Format("'{0}'", Value[0].ToString().Replace("'", "''"));
                    break;
                case ConditionType.tDate:
                    // The value is printed and parsed again with the current culture, then written
                    // in a fixed sortable form that drops fractional seconds.
                    DateTime time = System.DateTime.Parse(Value[0].ToString());

                    itemString = string.Format("'{0}'", time.ToString("yyyy-MM-ddTHH:mm:ss"));
                    break;
                case ConditionType.tSQLstring:
                    // Only the exact text getdate() is recognised and replaced by the local
                    // current time; any other value renders as an empty string.
                    if (Value[0].ToString() == "getdate()")
                        itemString = string.Format("'{0}'", System.DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"));
                    break;
                default:
                    itemString = FormatConstant(Value[0]);
                    break;
            }

            return itemString;
        }

        /// <summary>
        /// Value types are returned bare in invariant form, and a nested ConditionItem is returned
        /// as its own rendering. Strings that parse as a double or a bool also stay unquoted, so
        /// "42" gives 42 and "abc" gives 'abc'. A null value converts to an empty string, parses as
        /// neither and becomes ''.
        /// </summary>
        private static string FormatConstant(object value)
        {
            string text = Convert.ToString(value, CultureInfo.InvariantCulture);
            if (value is ValueType || value is ConditionItem)
                return text;

            double number;
            bool flag;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number) || bool.TryParse(text, out flag))
                return text;

            return string.Format("'{0}'", text.Replace("'", "''"));
        }
    }
    #endregion

    #region Error Messages

    /// <summary>
    /// These texts are passed to ConditionException; InvalidFieldName has one {0} slot that
    /// string.Format fills.
    /// </summary>
    public class ErrorMessages
    {
        public const string InvalidCondition = "Invalid condition parameter";
        public const string FieldNameMustNotBeEmpty = "The field name must not be empty";
        public const string InvalidFieldName = "The field name '{0}' in Condition is invalid";
    }
    #endregion Error Messages

    #region Enums

    public enum ConditionType
    {
        tConst = 0,
        tString = 1,
        tSQLstring = 2,
        /// <summary>
        /// This is the only item type that AssertConditionValid checks against the entity's
        /// properties.
        /// </summary>
        tField = 3,
        tDate = 4,
        tArray = 5,
        tConditionItem = 6,
    }

    /// <summary>
    /// opAND and opOR read child Conditions, opNOT reads only the first child, and every other
    /// member reads Items.
    /// </summary>
    public enum Operation
    {
        opAND = 0,
        opOR = 1,
        opNOT = 2,
        opLT = 3,
        opLTE = 4,
        opEQU = 5,
        opNOTEQU = 6,
        opGT = 7,
        opGTE = 8,
        opIN = 9,
        opNOTIN = 10,
        opLIKE = 11,
        opNOTLIKE = 12,
        /// <summary>
        /// NULL and NOT NULL use only Items[0], the field name; a second item is ignored.
        /// </summary>
        opNULL = 13,
        opNOTNULL = 14,
    }
    #endregion Enums

}
