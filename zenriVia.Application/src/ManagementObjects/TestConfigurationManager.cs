/*
 * Creates, loads, lists, updates and deletes test configuration records by driving a late-bound
 * COM object that Interaction.CreateObject makes on each call. Every static method first gets a
 * session from PersonManager.GetSession and writes the entity code into it, then passes that
 * session to the object's Add, Load, Delete, GetForUpdate or Update methods. Results come back as
 * recordsets, which are read through EOF, Filter, paging properties and
 * Utilities.FillObjectFromRS. Records are limited by project, usually the session's ProjId, and a
 * missing record or one in the wrong project ends in LoadException or zenriViaException.
 */
using zenriVia.Application.DataObjects;
using zenriVia.Application.Exceptions;
using zenriVia.Application.My.Resources;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using zenriVia.Application.EntityFactory;

namespace zenriVia.Application.ManagementObjects
{
    /// <summary>
    /// The base class gets the entity code, the primary key field name and a type name, but the
    /// static methods below do not use any base-class state.
    /// </summary>
    public class TestConfigurationManager : CustomBaseManager<TestConfiguration>
    {
        public const string MyEntityCode = "TestConfigurations";
        /// <summary>
        /// The key column name is also used in the query strings below and is passed to
        /// Utilities.UpdateEntityFields.
        /// </summary>
        private const string PkFieldName = "ConfigId";

        public TestConfigurationManager(IEntityFactory<TestConfiguration> entityFactory)
            : base(MyEntityCode, PkFieldName, "TestConfiguration", entityFactory)
        {
        }

        public TestConfigurationManager()
            : base(MyEntityCode, PkFieldName, "TestConfiguration")
        {
        }

        /// <summary>
        /// Returns a new late-bound instance on every call and caches nothing.
        /// </summary>
        protected override object GetBusinessObject()
        {
            object functionReturnValue =  Interaction.CreateObject("lormeTro.TestConfigurations", "");
            return functionReturnValue;
        }

        /// <summary>
        /// Returns the new record's id as an int. When SendEmailAlert is false, the session's Email
        /// entry is cleared before the call, and a null or empty IsActive is sent as "Y".
        /// </summary>
        public static int Add(AuthenticationData AuthenticationData, TestConfiguration TestConfiguration, bool SendEmailAlert, string NewNotes = null)
        {
            dynamic ses = PersonManager.GetSession(AuthenticationData);
            ses["EntityCode"] = EntityNames.TestConfigurations;
            ses["NotesEntityCode"] = EntityNames.TestConfigurations;
            if (!SendEmailAlert)
            {
                ses["Email"] = null;
            }
            dynamic test = Interaction.CreateObject("lormeTro.TestConfigurations", "");
            int id = Conversions.ToInteger(test.Add(ses, TestConfiguration.ConfigurationName, TestConfiguration.FolderId, Interaction.IIf(string.IsNullOrEmpty(TestConfiguration.IsActive), "Y", TestConfiguration.IsActive), TestConfiguration.Description, TestConfiguration.OriginalId, TestConfiguration.OwnerUserId, Utilities.ShiftCustomFields(TestConfiguration.CustomFields), NewNotes));
            
            return id;
        }

        /// <summary>
        /// An id of 0 returns without doing anything. The existence check includes the session's
        /// ProjId, so a record in another project throws the same not-found LoadException as a
        /// missing one.
        /// </summary>
        public static void Delete(AuthenticationData AuthenticationData, int TestConfigurationId)
        {
            dynamic ses = PersonManager.GetSession(AuthenticationData);
            ses["EntityCode"] = EntityNames.TestConfigurations;
            if (TestConfigurationId != 0)
            {
                dynamic test =  Interaction.CreateObject("lormeTro.TestConfigurations", "");
                dynamic rs = test.Load(ses, string.Format("ConfigId={0} AND ProjId={1}", TestConfigurationId, ses["ProjId"]));
                if (Conversions.ToBoolean(rs.EOF == false))
                {
                    test.Delete(ses, TestConfigurationId);
                }
                else
                {
                    throw new LoadException(string.Format(MessageStrings.NotFoundMessage, "TestConfiguration"));
                }
            }
        }

        /// <summary>
        /// An id of 0 returns a new empty TestConfiguration without custom field names. Otherwise
        /// the record is fetched without regard to project, then the filter limits it to the
        /// projects the caller may see, so that "not found" and "no rights" give different
        /// messages.
        /// </summary>
        public static TestConfiguration Load(AuthenticationData AuthenticationData, int TestConfigurationId)
        {
            dynamic ses = PersonManager.GetSession(AuthenticationData);
            ses["EntityCode"] = EntityNames.TestConfigurations;
            TestConfiguration testconfiguration = new TestConfiguration();
            if (TestConfigurationId != 0)
            {
                dynamic test =  Interaction.CreateObject("lormeTro.TestConfigurations", "");
                // The condition "ProjId=0 OR ProjId<>0" matches any non-null ProjId, so at this
                // stage the record is found whatever project it belongs to.
                dynamic rs = test.Load(ses, string.Format("ConfigId={0} AND (ProjId=0 OR ProjId<>0)", TestConfigurationId));
                if (Conversions.ToBoolean(rs.EOF == false))
                {
                    int projId = Conversions.ToInteger(rs["ProjId"].Value);
                    string strFilter;
                    // A caller without a ProjIds list is limited to the session's single project.
                    if (Information.IsNothing(AuthenticationData.ProjIds))
                    {
                        strFilter = string.Format("ProjId={0}", ses["ProjId"]);
                    }
                    else
                    {
                        strFilter = "";
                        foreach (var proj in AuthenticationData.ProjIds)
                            strFilter += " OR ProjId=" + Conversions.ToString(proj);
                        // Removes the leading " OR " of four characters, so ProjIds {3, 7} give "
                        // OR ProjId=3 OR ProjId=7" and then "ProjId=3 OR ProjId=7".
                        strFilter = strFilter.Substring(4);
                    }
                    rs.Filter = strFilter;
                    if (Conversions.ToBoolean(rs.EOF == false))
                    {
                        object obj = testconfiguration;
                        Utilities.FillObjectFromRS(ref obj, ref rs);
                        testconfiguration = (TestConfiguration)obj;
                    }
                    else
                    {
                        // The message includes the record's own project id, which was read before
                        // the filter hid the row.
                        throw new LoadException(string.Format(MessageStrings.UserHaveNotRightsMessage, "TestConfiguration", projId));
                    }
                }
                else
                {
                    throw new LoadException(string.Format(MessageStrings.NotFoundMessage, "TestConfiguration"));
                }
                // Custom field names are taken from the session's project, not from the loaded
                // record's project.
                Utilities.FillCustomFieldNames(Conversions.ToString(ses["EntityCode"]), Conversions.ToInteger(ses["ProjId"]), AuthenticationData.AppCode, testconfiguration);
            }
            return testconfiguration;
        }

        /// <summary>
        /// Null paging arguments become 0. The parsed condition is wrapped in brackets and combined
        /// with the session's ProjId, so the result never spans projects.
        /// </summary>
        public static TestConfiguration[] LoadByCriteriaArray(AuthenticationData AuthenticationData, string Condition, string Sorting, int? PageSize, int? PageNumber)
        {
            TestConfiguration[] functionReturnValue = null;
            dynamic ses = PersonManager.GetSession(AuthenticationData);
            ses["EntityCode"] = EntityNames.TestConfigurations;
            var custom = new zenriVia.Application.DataObjects.Custom();
            PageSize = (int?)(PageSize ?? 0);
            PageNumber = (int?)(PageNumber ?? 0);
            string where = Utilities.TryToParseCondition(Condition, Sorting, PageSize.Value, PageNumber.Value, new TestConfiguration());
            dynamic test = Interaction.CreateObject("lormeTro.TestConfigurations", "");
            string strWhere = string.Format("({0}) AND ProjId={1}", where, ses["ProjId"]);
            // Custom field names are read once into a separate Custom object, and every returned
            // item is given that same CustomFieldNames value.
            Utilities.FillCustomFieldNames(Conversions.ToString(ses["EntityCode"]), Conversions.ToInteger(ses["ProjId"]), AuthenticationData.AppCode, custom);
            List<TestConfiguration> fls = new List<TestConfiguration>();
            dynamic rs = test.Load(ses, strWhere, Sorting);
            if (Operators.ConditionalCompareObjectNotEqual(rs.RecordCount, 0, false))
            {
                // The page number is zero-based and the page size is one less than the recordset's
                // own size. For example, PageSize 9 and PageNumber 2 give 10 rows per page and
                // AbsolutePage 3, which is rows 21 to 30.
                rs.PageSize = PageSize + 1;
                if (PageNumber <= Utilities.GetPageCount(rs))
                {
                    rs.AbsolutePage = PageNumber + 1;
                    int i = 1;
                    // The loop stops at the end of the recordset or after rs.PageSize rows,
                    // whichever comes first; i counts the rows taken from the current page.
                    while (Conversions.ToBoolean(Operators.AndObject(rs.EOF == false, Operators.CompareObjectLessEqual(i, rs.PageSize, false))))
                    {
                        object obj = new TestConfiguration();
                        Utilities.FillObjectFromRS(ref obj, ref rs);
                        TestConfiguration item = (TestConfiguration)obj;
                        item.CustomFieldNames = custom.CustomFieldNames;
                        fls.Add(item);
                        i = checked(i + 1);
                        rs.MoveNext();
                    }
                }
            }
            // An empty array is returned, never null, when there are no matches or the page number
            // is past the page count.
            functionReturnValue = fls.ToArray();
            return functionReturnValue;
        }

        /// <summary>
        /// An id of 0 returns without doing anything. A record that belongs to a project other than
        /// the session's throws the same InvalidConfigId error as a missing record.
        /// </summary>
        public static void Update(AuthenticationData AuthenticationData, TestConfiguration TestConfiguration, bool SendEmailAlert)
        {
            dynamic ses = PersonManager.GetSession(AuthenticationData);
            ses["EntityCode"] = EntityNames.TestConfigurations;
            ses["NotesEntityCode"] = EntityNames.TestConfigurations;
            ses["FormName"] = EntityNames.TestConfigurations;
            if (!SendEmailAlert)
            {
                ses["Email"] = null;
            }
            int id = TestConfiguration.ConfigId;
            if (id != 0)
            {
                dynamic test =  Interaction.CreateObject("lormeTro.TestConfigurations", "");
                dynamic rs = test.GetForUpdate(ses, id);
                if (Conversions.ToBoolean(rs.EOF == false))
                {
                    if (Operators.ConditionalCompareObjectNotEqual(rs["ProjId"].Value, ses["ProjId"], false))
                    {
                        throw new zenriViaException(MessageStrings.InvalidConfigId);
                    }
                    rs["FolderId"].value = TestConfiguration.FolderId;
                    rs["OriginalId"].value = TestConfiguration.OriginalId;
                    rs["ImportId"].value = TestConfiguration.ImportId;
                    rs["ConfigurationName"].value = TestConfiguration.ConfigurationName;
                    rs["Description"].value = TestConfiguration.Description;
                    // Unlike Add, this copies IsActive as it is, with no "Y" default.
                    rs["IsActive"].value = TestConfiguration.IsActive;
                    rs["OwnerUserId"].value = TestConfiguration.OwnerUserId;
                    // Copies columns Custom1 to Custom90 from CustomFields[0] to CustomFields[89],
                    // so the array must hold at least 90 entries.
                    for (int i = 1; i <= 90; i++)
                    {
                        rs["Custom" + Conversions.ToString(i)].Value = TestConfiguration.CustomFields[i - 1];
                    }
                    // Validation runs on the filled recordset before the object's Update writes
                    // it. SendEmailAlert both clears the session Email and is passed on to Update.
                    Utilities.ValidateRecordset(ses, ref rs);
                    test.Update(ses, rs, SendEmailAlert);
                }
                else
                {
                    throw new zenriViaException(MessageStrings.InvalidConfigId);
                }
            }
        }

        /// <summary>
        /// Uses only AppCode and no session, and hands the listed fields to the shared Utilities
        /// update with this entity's code and key column name.
        /// </summary>
        public static void UpdateFields(string AppCode, TestConfigurationForUpdate TestConfiguration, List<string> FieldsNames)
        {
            Utilities.UpdateEntityFields(AppCode, TestConfiguration, FieldsNames, MyEntityCode, PkFieldName, TestConfiguration.ConfigId);
        }
    }
}
