/*
 * Turns lists of entities into export content in three forms: CSV text through CsvWriter<T>, an
 * XDocument for the report builder, and a simpler comma-separated text built by hand. Each form is
 * driven by a list of FieldInfo entries, and the XML and hand-built forms read entity values by
 * reflection on the property name, so a field the entity type lacks usually gives an empty value.
 * The XML form strips characters matched by InvalidXmlChars from every value, exports folder and
 * creator IDs under their name properties, and recurses into release children.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ServiceStack.Text;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace ZALNETIA.Common
{
    public static class ContentForExportToFileCreator
    {
        /// <summary>
        /// One export column: Name is the property to read, Caption the header text, and FieldType
        /// a type label passed to CsvWriter&lt;T&gt; or written as the ColDataType attribute.
        /// </summary>
        public class FieldInfo
        {
            public string Name { get; set; }
            public string Caption { get; set; }
            public string FieldType { get; set; }
        }

        /// <summary>
        /// Maps each field name to its caption and type, registers that map with
        /// CsvWriter&lt;T&gt;, then writes every entity into an in-memory StringWriter and returns
        /// the text.
        /// </summary>
        public static string GetCSVFileContent<T>(List<T> entities, List<FieldInfo> fieldsInfo, string dateFormat, double tzOffset)
        {
            Dictionary<string, Tuple<string, string>> dynamicPropertyGetters = new Dictionary<string, Tuple<string, string>>();

            foreach (var fieldInfo in fieldsInfo)
            {
                // Dictionary.Add throws ArgumentException when two FieldInfo entries share a Name,
                // so names in the field list must be unique.
                dynamicPropertyGetters.Add(fieldInfo.Name, new Tuple<string, string>(fieldInfo.Caption, fieldInfo.FieldType));
            }

            CsvWriter<T>.SetPropertyGetters(dynamicPropertyGetters);

            StringWriter writer = new StringWriter();
            CsvWriter<T>.Write(writer, entities, dateFormat, tzOffset);

            return writer.ToString();
        }

        /// <summary>
        /// Same flow as the overload above, but tests are written with WriteTestEntity together
        /// with the step headers and the three-level testStepsValues list.
        /// </summary>
        public static string GetCSVFileContent<T>(List<T> tests, List<string> stepHeaders, List<List<List<string>>> testStepsValues, List<FieldInfo> fieldsInfo, string dateFormat, double tzOffset)
        {
            Dictionary<string, Tuple<string, string>> dynamicPropertyGetters = new Dictionary<string, Tuple<string, string>>();

            foreach (var fieldInfo in fieldsInfo)
            {
                dynamicPropertyGetters.Add(fieldInfo.Name, new Tuple<string, string>(fieldInfo.Caption, fieldInfo.FieldType));
            }

            CsvWriter<T>.SetPropertyGetters(dynamicPropertyGetters);

            StringWriter writer = new StringWriter();
            CsvWriter<T>.WriteTestEntity(writer, tests, stepHeaders, testStepsValues, dateFormat, tzOffset);

            return writer.ToString();
        }

        /// <summary>
        /// Matches a low surrogate with no high surrogate before it, a high surrogate with no low
        /// surrogate after it, control characters other than tab, line feed and carriage return,
        /// the 0x7F-0x9F range, and U+FEFF, U+FFFE and U+FFFF; whole surrogate pairs are kept.
        /// </summary>
        static readonly Regex InvalidXmlChars = new Regex(
           @"(?<![\uD800-\uDBFF])[\uDC00-\uDFFF]" +
           @"|" +
           @"[\uD800-\uDBFF](?![\uDC00-\uDFFF])" +
           @"|" +
           @"[\x00-\x08\x0B\x0C\x0E-\x1F\x7F-\x9F\uFEFF\uFFFE\uFFFF]",
           RegexOptions.Compiled);

        static string RemoveInvalidXmlCharacters(string value)
        {
            if (String.IsNullOrWhiteSpace(value))
            {
                return value;
            }

            return InvalidXmlChars.Replace(value, string.Empty);
        }

        /// <summary>
        /// The root is named after the entity code and holds one element per entity, named after
        /// its singular friendly name; Id (and Seq for test steps) become attributes, and each
        /// listed field becomes a child element with ColCaption and ColDataType attributes and the
        /// formatted value as text.
        /// </summary>
        public static XDocument GetXMLFileContent<T>(EntityCode entityCode, List<T> entities, List<FieldInfo> fieldsInfo)
        {
            // Spaces are removed because XML names cannot contain them; if the singular name were
            // "Test Step", each entity would be a TestStep element with a TestStepId attribute.
            var singularEntityName = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(entityCode).Replace(" ", "");
            XElement rootElement = new XElement(entityCode.ToString());

            foreach (var entity in entities)
            {
                XElement topElement = new XElement(singularEntityName);

                // Seq is written as an attribute only for test steps whose type has that property,
                // which is why the field loop skips it.
                if (entityCode == EntityCode.TestSteps)
                {
                    PropertyInfo sequencePropertyInfo = entity.GetType()?.GetProperty("Seq");

                    if (sequencePropertyInfo != null)
                    {
                        // Get the sequence property value
                        object sequenceValue = sequencePropertyInfo.GetValue(entity);
                        XAttribute sequenceAttribute = new XAttribute("Seq", sequenceValue);
                        topElement.Add(sequenceAttribute);
                    }
                }

                // Add the id property of the entity
                PropertyInfo idPropertyInfo = entity.GetType()?.GetProperty("Id");
                if (idPropertyInfo != null)
                {
                    object idValue = idPropertyInfo.GetValue(entity);
                    XAttribute idAttribute = new XAttribute(string.Format("{0}Id",singularEntityName), idValue);
                    topElement.Add(idAttribute);
                }

                // Add each field of the entity to the XML and don't include the Id, Seq or TestStepsId fields as they're added as
                // Attributes on the element
                Dictionary<string, int> linkedItems = null;
                // LinkedItems is used only when it is a Dictionary<string, int>; any other type
                // becomes null through the as cast.
                object linkedItemsTemp = entity.GetType()?.GetProperty("LinkedItems")?.GetValue(entity);
                if (linkedItemsTemp != null)
                {
                    linkedItems = linkedItemsTemp as Dictionary<string, int>;
                }

                foreach (var item in fieldsInfo)
                {
                    if (item.Name == "Id")
                    {
                        continue;
                    }

                    if (entityCode == EntityCode.TestSteps && item.Name == "Seq")
                    {
                        continue;
                    }

                    if (entityCode == EntityCode.TestSteps && item.Name == "TestStepsId")
                    {
                        continue;
                    }

                    string fieldName = item.Name;
                    // The element takes the name of the name property and its value is read from
                    // that property below, not from the ID.
                    if (item.Name == "FolderId")
                    {
                        fieldName = "FolderName";
                    }
                    else if (item.Name == "CreateUserId")
                    {
                        fieldName = "CreateUserName";
                    }

                    XElement element = new XElement(fieldName);
                    // Folder fields also carry the numeric ID as a FolderId attribute, always read
                    // from the FolderId property; an ID of 0 is written as an empty string.
                    if (item.Name == "FolderId" || item.Name == "FolderName")
                    {
                        object folderId = entity.GetType()?.GetProperty("FolderId")?.GetValue(entity);
                        XAttribute folderIdAttribute = new XAttribute("FolderId", (int)folderId == 0 ? "" : folderId);
                        element.Add(folderIdAttribute);
                    }


                    // Add the attributes of the element. The report builder uses element attributes to get some metadata about
                    // each element
                    XAttribute colCaption = new XAttribute("ColCaption", item.Caption);
                    XAttribute colDataType = new XAttribute("ColDataType", item.FieldType);

                    element.Add(colCaption);
                    element.Add(colDataType);

                    // Get the value of the field and add format it accoring to the datatype
                    object value = null;
                    // If the entity lacks this property, value and propertyType stay null and the
                    // type formatting below is skipped.
                    PropertyInfo property = entity.GetType()?.GetProperty(fieldName);
                    value = property?.GetValue(entity);
                    Type propertyType = property?.PropertyType;
                    if (propertyType == typeof(DateTime) || propertyType == typeof(DateTime?))
                    {
                        // Null, DateTime.MinValue and DateTime.MaxValue all export as an empty
                        // string.
                        if (value != null && (DateTime)value > DateTime.MinValue && (DateTime)value < DateTime.MaxValue)
                        {
                            DateTime dt = (DateTime)value;
                            // The format has no fractional seconds, so more than 500 ms rounds up:
                            // 14:05:09.700 prints as 02:05:10 PM, while 14:05:09.500 prints as
                            // 02:05:09 PM.
                            if (dt.Millisecond > 500)
                            {
                                dt = dt.AddSeconds(1);
                            }

                            value = dt.ToString("MM/dd/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            value = "";
                        }
                    }
                    else if (propertyType == typeof(bool) || propertyType == typeof(bool?))
                    {
                        // A null bool? also becomes N.
                        if (value != null && value.ToString().ToLower() == "true")
                        {
                            value = "Y";
                        }
                        else
                        {
                            value = "N";
                        }

                    }

                    // A NbrLinked field with no value is looked up in LinkedItems by the text
                    // after its 9-character prefix, so NbrLinkedTests reads key Tests; a missing
                    // key or missing dictionary gives 0, and releases keep the empty value.
                    if (value == null && fieldName.StartsWith("NbrLinked") && entityCode != EntityCode.Releases)
                    {
                        if (linkedItems != null)
                        {
                            int substrInt = 9;
                            string linkedFieldName = fieldName.Substring(substrInt);
                            if (linkedItems.ContainsKey(linkedFieldName))
                            {
                                value = linkedItems[linkedFieldName];
                            }
                            else
                            {
                                value = 0;
                            }
                        }
                        else
                        {
                            value = 0;
                        }
                    }

                    // A test step with a positive CallToTestId exports its Step as "Call Test "
                    // followed by CallToTestTitle, when the type has that title property.
                    if (entityCode == EntityCode.TestSteps && item.Name == "Step")
                    {
                        PropertyInfo callTestIdProperty = entity.GetType()?.GetProperty("CallToTestId");
                        if (callTestIdProperty != null)
                        {
                            if ((int)callTestIdProperty.GetValue(entity) > 0 )
                            {
                                PropertyInfo callTestTitleProperty = entity.GetType()?.GetProperty("CallToTestTitle");
                                if (callTestTitleProperty != null)
                                {
                                    string callTestTitle = (string)callTestTitleProperty.GetValue(entity);
                                    value = string.Format("Call Test {0}", callTestTitle);
                                }
                            }
                        }
                    }

                    element.SetValue(RemoveInvalidXmlCharacters(value?.ToString() ?? string.Empty));
                    topElement.Add(element);
                }

                // Children is exported with the same field list by a recursive call, and its root
                // is renamed Children and nested in this release; an empty child list adds
                // nothing, and the value must be a List<T> for the cast to succeed.
                if (entityCode == EntityCode.Releases)
                {
                    // Call the get xml for releases with the children property which is a list of releases of type T
                    object childrenProperty = entity.GetType()?.GetProperty("Children")?.GetValue(entity);
                    if (childrenProperty != null)
                    {
                        List<T> childrenEntities =
                            (List<T>)childrenProperty;
                        XElement nestedElement = GetXMLFileContent(entityCode, childrenEntities, fieldsInfo).Root;

                        if (nestedElement != null && nestedElement.Nodes().Any())
                        {
                            // The name has to be children so that the report builder recognizes it as a child within an element
                            nestedElement.Name = "Children";
                            topElement.Add(nestedElement);
                        }
                    }
                }

                rootElement.Add(topElement);
            }

            XDeclaration xmlDocumentDeclaration = new XDeclaration("1.0", "utf-8", "yes");
            XDocument xmlDocument = new XDocument(xmlDocumentDeclaration, new object[] { rootElement });

            return xmlDocument;
        }


        /// <summary>
        /// The first row holds the captions and each entity adds one row of property values;
        /// missing properties and null values give empty cells.
        /// </summary>
        public static string GetFileContent<T>(List<T> entities, List<FieldInfo> fieldsInfo) where T : IEntity
        {
            List<List<string>> fieldsAndTheirValues = new List<List<string>>();
            IEnumerable<string> fieldsName = fieldsInfo.Select(x => x.Name);
            IEnumerable<string> fieldsCaption = fieldsInfo.Select(x => x.Caption);

            fieldsAndTheirValues.Add(fieldsCaption.ToList());
            foreach (var entity in entities)
            {
                List<string> fieldValues = new List<string>();

                foreach (var fieldName in fieldsName)
                {
                    PropertyInfo property = entity.GetType()?.GetProperty(fieldName);
                    object value = property?.GetValue(entity);

                    // Only properties typed exactly DateTime get the fixed format; a DateTime?
                    // property fails this check and its value goes through the default ToString().
                    if (property?.PropertyType == typeof(DateTime) && value != null)
                    {
                        value = ((DateTime)value).ToString("MM/dd/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture);
                    }

                    fieldValues.Add(value != null ? value.ToString() : "");
                }

                fieldsAndTheirValues.Add(fieldValues);
            }

            string content = GetFieldsAndTheirValuesInStringFormat(fieldsAndTheirValues);

            return content;
        }

        /// <summary>
        /// Joins rows with "\n" and cells with ", ", with no separator after the last row or cell;
        /// an empty list gives an empty string.
        /// </summary>
        private static string GetFieldsAndTheirValuesInStringFormat(List<List<string>> fieldsAndTheirValues)
        {
            StringBuilder sb = new StringBuilder();
            int i = 0;
            int j = 0;
            int numberOfColomns = 0;

            foreach (var item in fieldsAndTheirValues)
            {
                if (i != 0)
                {
                    sb.Append("\n");
                }

                j = 0;

                numberOfColomns = item.Count; //Because number of values per line is the same as number of colomns

                foreach (var detail in item)
                {
                    // The header row is written raw; every later cell is wrapped in double quotes
                    // with inner quotes doubled, so He said "hi" becomes "He said ""hi""".
                    if (i == 0)
                    {
                        sb.Append(detail);
                    }
                    else
                    {
                        sb.Append("\"").Append(detail.Contains("\"") ? detail.Replace("\"", "\"\"") : detail).Append("\"");
                    }

                    if (j != numberOfColomns - 1)
                    {
                        sb.Append(", ");
                    }

                    j++;
                }
                i++;
            }

            return sb.ToString();
        }
    }
}
