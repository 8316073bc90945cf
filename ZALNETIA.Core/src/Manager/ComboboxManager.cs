/*
 * Builds drop-down option lists of Value and Caption pairs for metadata fields, for list columns
 * and for a few fixed settings such as auto log-off and schedule times.
 * GetComboboxValuesByFieldName first tries the custom-field resolver and, when that gives nothing,
 * dispatches on the entity code to a switch on the lower-cased field name.
 * GetComboboxValuesByFieldNameForLists chains list columns, list custom fields and list user
 * fields in the same way, and each resolver signals a fall-through by returning an empty list.
 * Values come from validation rows filtered by app code and a project or group id, from people
 * with negative placeholder entries, from folders, hosts, releases and configurations, from raw
 * SQL run row by row, and from hard-coded lists. The request context supplies the project,
 * department, user and custom field group for most lookups, and the FieldLookup branch temporarily
 * repoints its list type code and caption and then puts them back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager
{
    /// <summary>
    /// Implements IComboboxManager. Every field is assigned once in the constructor and never
    /// reassigned, so the class keeps no results between calls. The request context is the only
    /// collaborator whose properties it sets.
    /// </summary>
    public class ComboboxManager : IComboboxManager
    {
        /// <summary>
        /// Runs a SQL string and calls a callback once per returned row. The SQL-shape branches of
        /// GetComboboxValues and the run-mode field both read rows through it by column position.
        /// </summary>
        private readonly ICustomSQLRepository _customSqlRepository;
        /// <summary>
        /// Provides AppCode, which fills the AppCode token in drop-down SQL and restricts every
        /// validation query to the current application's rows.
        /// </summary>
        private readonly IGlobalSettingsProvider _settingsProvider;
        /// <summary>
        /// Per-request values: project, department, user, entity code, the custom field group id,
        /// and the list type code and caption. The FieldLookup list branch writes to the last two
        /// and restores them afterwards.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IPersonManager _personManager;
        /// <summary>
        /// Reads validation rows filtered by type, project id and app code. It also supplies the
        /// list status code lookup, the time zone rows and the list separator rows.
        /// </summary>
        private readonly IValidationManager _validationManager;
        private readonly IFolderManager _folderManager;
        /// <summary>
        /// Supplies field-based values and the results of running a field's lookup or sub-lookup
        /// SQL. Those results are added to the lists here in the order they are returned.
        /// </summary>
        private readonly ICustomFieldManager _customFieldManager;
        private readonly ITestHostManager _testHostManager;
        private readonly IReleaseManager _releaseManager;
        private readonly ITestConfigurationManager _testConfigurationManager;
        /// <summary>
        /// Read only in the FieldLookup list branch, where it finds the metadata of the grid a
        /// field is based on.
        /// </summary>
        private readonly IMetadataManager _metadataManager;
        private readonly ICBTParametersManager _cbtParametersManager;

        /// <summary>
        /// Stores each dependency as given, with no null checks. A null argument only shows up when
        /// a method that uses that dependency runs.
        /// </summary>
        public ComboboxManager(ICustomSQLRepository customSqlRepository, IGlobalSettingsProvider settingsProvider, ILorbevelRequestContext requestContext,
                            IPersonManager personManager, IValidationManager validationManager, IFolderManager folderManager,
                            ICustomFieldManager customFieldManager, ITestHostManager testHostManager, IReleaseManager releaseManager,
                            ITestConfigurationManager testConfigurationManager, IMetadataManager metadataManager, ICBTParametersManager cbtParametersManager)
        {
            _customSqlRepository = customSqlRepository;
            _settingsProvider = settingsProvider;
            _requestContext = requestContext;
            _personManager = personManager;
            _validationManager = validationManager;
            _folderManager = folderManager;
            _customFieldManager = customFieldManager;
            _testHostManager = testHostManager;
            _releaseManager = releaseManager;
            _testConfigurationManager = testConfigurationManager;
            _metadataManager = metadataManager;
            _cbtParametersManager = cbtParametersManager;
        }

        #region IComboboxManager

        /// <summary>
        /// This runs a field's DropDownSQL only when it matches one of the known query shapes. It
        /// returns an empty list for anything else.
        /// </summary>
        public IEnumerable<Combobox> GetComboboxValues(Metadata field)
        {
            // The row callbacks below capture and fill this list as rows arrive, so it holds every
            // accepted row once RunSqlAndDoActionForRows returns. It is returned empty when no
            // query shape matches.
            var comboboxValues = new List<Combobox>();

            // Only LookUp and MultiSelect fields with a non-blank DropDownSQL produce values.
            // Every other field gets an empty list, and no query is run.
            if ((!(string.Equals(field.FieldType, FieldTypes.LookUp.ToString(), StringComparison.CurrentCultureIgnoreCase) ||
                   string.Equals(field.FieldType, FieldTypes.MultiSelect.ToString(), StringComparison.CurrentCultureIgnoreCase))) || string.IsNullOrWhiteSpace(field.DropDownSQL))
                return comboboxValues;

            // The token names are matched ignoring case. Their values come from the current
            // request and the global settings, so the same field can give different SQL for
            // different projects, departments or users.
            var tokens = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase)
                {
                    {"ProjId", _requestContext.ProjId.ToString()},
                    {"AppCode", _settingsProvider.AppCode},
                    {"DeptId", _requestContext.DeptId.ToString()},
                    {"UserId", _requestContext.UserId.ToString()},
                    {"EntityCode", _requestContext.EntityCode.ToString()}
                };

            // The request values are substituted before any matching, so the prefixes below are
            // compared against the expanded text. The expanded sql, with its spaces intact, is
            // what actually runs.
            var sql = field.DropDownSQL.ConvertSqlTokens(tokens);
            // The space-stripped copy is used only for matching. StartsWith here is
            // case-sensitive, so the stored SQL must use the same letter case as the prefix. For
            // example, "select Title from View_TestHosts where DeptId=5" becomes
            // "selectTitlefromView_TestHostswhereDeptId=5" and matches the first branch, while
            // "SELECT Title ..." would not.
            var replacedSql = sql.Replace(" ", string.Empty);

            // The SQL is compared with every space removed, so the stored query is recognised
            // however it is spaced. Only the shapes listed in these branches are run. Any other
            // query gives an empty list.
            if (replacedSql.StartsWith("selectTitlefromView_TestHostswhereDeptId="))
            {
                // This query selects only Title. Rewriting it to "select Id,Title" makes the host
                // Id column 0, used as Value, and the Title column 1, used as Caption.
                sql = sql.Replace("select Title", "select Id,Title");

                // Each row exposes its column values in order through row.Values. The callback
                // reads them by position, so the column order of the SELECT decides which value
                // becomes Value and which becomes Caption.
                _customSqlRepository.RunSqlAndDoActionForRows(sql, (row, columns) =>
                {
                    // An empty or null row is skipped instead of being read by position, which
                    // would throw.
                    if (ReferenceEquals(row, null) || !row.Any()) return;
                    // After the rewrite above, column 0 is the host Id and column 1 is the Title.
                    // Both are turned into strings with ToString.
                    var value = row.Values.ElementAt(0).ToString();
                    var caption = row.Values.ElementAt(1).ToString();
                    comboboxValues.Add(new Combobox { Value = value, Caption = caption });
                }, null);
            }

            else if (replacedSql.StartsWith("SELECTCode,DescriptionFROMValidationsWHEREAppCode=")
                     ||
                     replacedSql.StartsWith("selectFolderId,FolderNamefromFoldersTreeView"))
            {
                // Both of these query shapes already return two columns in Value, Caption order: a
                // code and its description, or a folder id and a folder name. They are run
                // unchanged.
                _customSqlRepository.RunSqlAndDoActionForRows(sql, (row, columns) =>
                {
                    if (ReferenceEquals(row, null) || !row.Any()) return;
                    var value = row.Values.ElementAt(0).ToString();
                    var caption = row.Values.ElementAt(1).ToString();
                    comboboxValues.Add(new Combobox { Value = value, Caption = caption });
                }, null);
            }
            else if (replacedSql.StartsWith("SELECTDistinctCode,SortOrderFROMValidationswhereValidationType=")
                     || replacedSql.StartsWith(
                         "SELECTDistinct(LastName+'',''+FirstName+''''+ISNULL(MI,''''))FROMPersonsP,PersonPrivsPPWHEREPP.Userid=P.UseridANDPP.ProjId=")
                     || replacedSql.StartsWith(
                         "SELECTDistinct(LastName+','+FirstName+''+ISNULL(MI,''))FROMPersonsP,PersonPrivsPPWHEREPP.Userid=P.UseridANDPP.ProjId=")
                     || replacedSql.StartsWith("SELECTCodeFROMValidationswhereValidationType="))
            {
                // These shapes return a single column, either a code or one concatenated person
                // name, so the same text serves as both Value and Caption. For example, a row
                // holding "High" gives Value "High" and Caption "High". The two person-name
                // prefixes are two spellings of the same query, and either one is accepted.
                _customSqlRepository.RunSqlAndDoActionForRows(sql, (row, columns) =>
                {
                    if (ReferenceEquals(row, null) || !row.Any()) return;
                    var value = row.Values.ElementAt(0).ToString();
                    comboboxValues.Add(new Combobox { Value = value, Caption = value });
                }, null);
            }
            // Rows are kept in the order the query returned them. No sort and no blank entry is
            // added here.
            return comboboxValues;
        }

        /// <summary>
        /// This resolves drop-down values for an entity field. A custom-field source is used first,
        /// then the entity's built-in field names. An unknown entity gives an empty list.
        /// </summary>
        public IEnumerable<Combobox> GetComboboxValuesByFieldName(Metadata metadata)
        {
            // The entity code string is converted to the enum that the switch below uses. The
            // custom-field resolver does the same conversion again on its own.
            var entityCode = EntityCodeUtilities.ToEntityCode(metadata.EntityCode);
            // The custom-field list is tried first. An empty result is the signal to fall through
            // to the built-in field for the entity, so a custom field that has no values also
            // reaches the entity switch.
            var comboboxValues = GetComboboxValuesForCustomField(metadata);
            // Count works because the custom-field resolver returns a List. Any custom-field
            // result, even one holding only a blank entry, stops the entity switch from running.
            if (comboboxValues.Count > 0)
                return comboboxValues;

            // Each case hands the whole metadata to a per-entity resolver. Those resolvers switch
            // on the lower-cased field name and give an empty list for names they do not know.
            switch (entityCode)
            {
                case EntityCode.Bugs:
                    return GetComboboxValuesForBugEntityFields(metadata);

                case EntityCode.FunctionalSpecs:
                    return GetComboboxValuesForFunctionalSpecEntityFields(metadata);

                case EntityCode.Release:
                    return GetComboboxValuesForReleaseEntityFields(metadata);

                case EntityCode.Test:
                    return GetComboboxValuesForTestEntityFields(metadata);

                case EntityCode.TestSet:
                    return GetComboboxValuesForTestSetEntityFields(metadata);

                case EntityCode.TestConfiguration:
                    return GetComboboxValuesForTestConfigurationEntityFields(metadata);

                case EntityCode.TestHosts:
                    return GetComboboxValuesForTestHostEntityFields(metadata);

                case EntityCode.TestSchedules:
                    return GetComboboxValuesForTestSchedulesEntityFields(metadata);

                case EntityCode.TestRun:
                    return GetComboboxValuesForTestRunEntityFields(metadata);

                case EntityCode.TestAutomations:
                    return GetComboboxValuesForTestAutomationsEntityFields(metadata);

                case EntityCode.Task:
                    return GetComboboxValuesForProjectTaskEntityFields(metadata);

                case EntityCode.ListManager:
                    return GetComboboxValuesForListManagerEntityFields(metadata);

                case EntityCode.EmailAlert:
                    return GetComboboxValuesForEmailAlertsEntityFields(metadata);

                case EntityCode.Person:
                    return GetComboboxValuesForPersonEntityFields(metadata);

                default:
                    // Entity codes with no case here, including TestRunItem and Lists, get an
                    // empty list rather than an error.
                    return new List<Combobox>();
            }
        }

        /// <summary>
        /// Public entry point for list fields. Each step returns an empty list to mean "not mine",
        /// so a field that matches no source ends up with an empty list from the last step.
        /// </summary>
        public IEnumerable<Combobox> GetComboboxValuesByFieldNameForLists(Metadata metadata)
        {
            // Lists are resolved in this order: the list's own "Field" columns, then list custom
            // fields, then common user-name fields. The first source that returns a non-empty list
            // wins.
            var comboboxValues = GetComboboxValuesForListField(metadata);
            if (comboboxValues.Count > 0)
                return comboboxValues;

            // The list type code comes from the metadata, not from the request context.
            // Custom-field values for lists are therefore looked up for the list the field belongs
            // to.
            comboboxValues = GetComboboxValuesForCustomFieldForLists(metadata, metadata.ListTypeCode);
            if (comboboxValues.Count > 0)
                return comboboxValues;

            // This last step only knows the owner, opened-by and user name fields. Any other name
            // that reaches it gets an empty list.
            return GetComboboxValuesForListEntityFields(metadata);
        }

        /// <summary>
        /// isRequired is passed as true, so the result has no blank entry. projId is matched
        /// against the ProjectId column of the validation rows.
        /// </summary>
        public IEnumerable<Combobox> GetComboboxByValidationsCode(string code, int projId)
        {
            return GetFieldValidationsCombobox(code, projId, true);
        }

        /// <summary>
        /// The entity-to-validation-type mapping lives in ValidationHelper, so adding a status list
        /// for a new entity means extending that helper, not this method.
        /// </summary>
        public IEnumerable<Combobox> GetStatusCodeCombobox(EntityCode entityCode, int projectId, bool isRequired)
        {
            // Entities that have no status validation code get an empty list.
            var validationCodeForStatusCode = ValidationHelper.GetStatusCodeValidationCode(entityCode);
            if (!string.IsNullOrWhiteSpace(validationCodeForStatusCode))
                return GetFieldValidationsCombobox(validationCodeForStatusCode, projectId, isRequired);

            return new List<Combobox>();
        }

        /// <summary>
        /// Unlike the entity version, the validation type is looked up per project and list type
        /// through the validation manager, because each list type keeps its own status codes.
        /// </summary>
        public IEnumerable<Combobox> GetStatusCodeComboboxForList(string listTypeCode, int projectId, bool isRequired)
        {
            var validationCodeForStatusCode = _validationManager.GetStatusCodeValidationCodeForList(projectId, listTypeCode);
            // For lists, a missing status validation code is an error rather than an empty list.
            if (string.IsNullOrWhiteSpace(validationCodeForStatusCode))
            {
                // A plain Exception is thrown with the list type code in its message. Callers must
                // catch it when a list type has no status code set up.
                throw new Exception(string.Format("Unable to get a validation code for StatusCode of entity '{0}'.", listTypeCode));
            }
            if (!string.IsNullOrWhiteSpace(validationCodeForStatusCode))
                return GetFieldValidationsComboboxForLists(validationCodeForStatusCode, projectId, isRequired);

            return new List<Combobox>();
        }

        /// <summary>
        /// A thin wrapper that hands the list type code to the list custom-field resolver, which
        /// uses it to key both field-based values and validation codes.
        /// </summary>
        private List<Combobox> GetComboboxValuesForCustomFieldForLists(Metadata metadata, string listTypeCode)
        {
            return GetComboboxValuesForListCustomField(metadata, listTypeCode);
        }

        /// <summary>
        /// Converts the metadata's entity code string to the enum and delegates to the overload
        /// below, which holds all of the custom-field logic.
        /// </summary>
        private List<Combobox> GetComboboxValuesForCustomField(Metadata metadata, string listTypeCode = null)
        {
            var entityCode = EntityCodeUtilities.ToEntityCode(metadata.EntityCode);
            return GetComboboxValuesForCustomField(metadata, entityCode);
        }

        /// <summary>
        /// Resolves values for entity fields whose names contain "Custom", switching on the custom
        /// field sub-type taken from FieldType. Each branch returns, so only one source is ever
        /// used.
        /// </summary>
        private List<Combobox> GetComboboxValuesForCustomField(Metadata metadata, EntityCode entityCode)
        {
            var comboboxValues = new List<Combobox>();

            // A null metadata or a null name gives an empty list. The caller then falls through to
            // the built-in entity field switch.
            if (metadata?.Name == null)
            {
                return comboboxValues;
            }
            // The project id comes from the metadata, not the request, and is used only by the
            // field look up branch. The validation branches use groupId instead.
            var projId = metadata.ProjectId;
            // Custom "look up" values are stored under the custom field group id, not under the
            // project id.
            var groupId = _requestContext.GetCustomFieldGroupId();
            var fieldType = metadata.FieldType;

            var fieldName = metadata.Name;
            // Only field names that contain "Custom" are treated as custom fields. Any other name
            // returns empty here, so the caller falls through to the built-in entity fields.
            if (!fieldName.Contains("Custom"))
            {
                return comboboxValues;
            }

            // The validation type for entity custom fields is "<EntityCode>-<FieldName>", for
            // example "Bug-Custom1". List custom fields use a separate three-part form.
            var validationCode = $"{entityCode}-{fieldName}";
            // The case labels are all lower case, so lowering the sub-type here makes the match
            // ignore case. The default branch still receives the original, unlowered fieldType.
            var customFieldType = fieldType.GetCustomFieldType().ToLower();
            switch (customFieldType)
            {
                case "users-all users":
                    {
                        // The department comes from the request context, so "all users" means
                        // everyone in the current department rather than everyone in the project.
                        var persons = _personManager.GetUsersByDeptId(_requestContext.DeptId);
                        if (!metadata.IsRequired)
                            comboboxValues.Add(new Combobox { Value = "0", Caption = string.Empty });
                        // Unlike GetUsersCombobox, this list sorts the blank "0" entry together
                        // with the names. Its empty caption sorts first.
                        comboboxValues.AddRange(persons.Select(x => new Combobox { Value = x.Id.ToString(), Caption = string.Format("{0}, {1} {2}", x.LastName, x.FirstName, x.Mi) }));
                        return comboboxValues.OrderBy(p => p.Caption).ToList();
                    }
                case "users-project members":
                    {
                        // Project members come from the request's project id, not from
                        // metadata.ProjectId, even though the field look up branch uses
                        // metadata.ProjectId.
                        var persons = _personManager.GetUsersByProjId(_requestContext.ProjId);
                        if (!metadata.IsRequired)
                            comboboxValues.Add(new Combobox { Value = "0", Caption = string.Empty });
                        comboboxValues.AddRange(persons.Select(x => new Combobox { Value = x.Id.ToString(), Caption = string.Format("{0}, {1} {2}", x.LastName, x.FirstName, x.Mi) }));
                        return comboboxValues.OrderBy(p => p.Caption).ToList();
                    }
                case "field look up":
                    {
                        // The blank entry here has an empty Value, while the user branches use
                        // "0". User fields store ids and this field stores text, so each blank
                        // matches the kind of value the field holds.
                        if (!metadata.IsRequired)
                            comboboxValues.Add(new Combobox { Value = string.Empty, Caption = string.Empty });
                        // The values are grouped by caption, so duplicates collapse to the first
                        // row seen. The caption is used as both Value and Caption. For example,
                        // rows "A", "A" and "" give a single "A".
                        comboboxValues.AddRange(_customFieldManager.GetFieldBasedValues(entityCode, fieldName, projId)
                                                                    .GroupBy(x => x.Caption)
                                                                    .Select(x => x.FirstOrDefault()).Where(x => !string.IsNullOrWhiteSpace(x?.Caption))
                                                                    .Select(x => new Combobox { Value = x.Caption, Caption = x.Caption }));
                        return comboboxValues;
                    }

                case "look up":
                    {
                        // The look up branch honours the field's IsRequired flag and reads rows
                        // stored under the custom field group id.
                        return GetFieldValidationsCombobox(validationCode, groupId, metadata.IsRequired);
                    }
                case "sql look up":
                    {
                        if (!metadata.IsRequired)
                            comboboxValues.Add(new Combobox { Value = string.Empty, Caption = string.Empty });
                        // SQL look up values are added in the order GetLookUpValues returns them,
                        // with no sort and no de-duplication.
                        comboboxValues.AddRange(_customFieldManager.GetLookUpValues(metadata.DropDownSQL));
                        return comboboxValues;
                    }
                case "sql look up sub":
                    {
                        if (!metadata.IsRequired)
                            comboboxValues.Add(new Combobox { Value = string.Empty, Caption = string.Empty });
                        // Sub-lookups run the field's DropDownSQL through GetSubLookUpValues. Only
                        // the optional blank entry is added here.
                        comboboxValues.AddRange(_customFieldManager.GetSubLookUpValues(metadata.DropDownSQL));
                        return comboboxValues;
                    }
                default:
                    {
                        // Any other sub-type reads validations as if optional, whatever IsRequired
                        // says. A blank entry is therefore added unless fieldType equals
                        // "MultiSelect" ignoring case.
                        return GetFieldValidationsCombobox(validationCode, groupId, false, fieldType);
                    }
            }
        }

        /// <summary>
        /// This mirrors the entity custom-field switch, but "look up" and "multiselect" run the
        /// field's DropDownSQL instead of reading validations, and values are read per list type.
        /// </summary>
        private List<Combobox> GetComboboxValuesForListCustomField(Metadata metadata, string listTypeCode)
        {
            // Starts empty so the early returns below give an empty list, which lets
            // GetComboboxValuesByFieldNameForLists move on to the list user-name fields.
            var comboboxValues = new List<Combobox>();

            var fieldName = metadata?.Name;
            if (fieldName == null)
            {
                return comboboxValues;
            }
            // As for entity custom fields, only names that contain "Custom" are handled here. A
            // list column named "Field1" has already been tried by GetComboboxValuesForListField.
            if (!fieldName.Contains("Custom"))
            {
                return comboboxValues;
            }

            // Lowering the sub-type lets the lower-case labels below match however FieldType is
            // cased.
            var customFieldType = metadata.FieldType.GetCustomFieldType().ToLower();
            switch (customFieldType)
            {
                case "users-all users":
                    {
                        // User lists for list custom fields come from the request's department or
                        // project, the same as for entity custom fields.
                        var persons = _personManager.GetUsersByDeptId(_requestContext.DeptId);
                        if (!metadata.IsRequired)
                            comboboxValues.Add(new Combobox { Value = "0", Caption = string.Empty });
                        comboboxValues.AddRange(persons.Select(x => new Combobox { Value = x.Id.ToString(), Caption = string.Format("{0}, {1} {2}", x.LastName, x.FirstName, x.Mi) }));
                        return comboboxValues.OrderBy(p => p.Caption).ToList();
                    }
                case "users-project members":
                    {
                        var persons = _personManager.GetUsersByProjId(_requestContext.ProjId);
                        if (!metadata.IsRequired)
                            comboboxValues.Add(new Combobox { Value = "0", Caption = string.Empty });
                        comboboxValues.AddRange(persons.Select(x => new Combobox { Value = x.Id.ToString(), Caption = string.Format("{0}, {1} {2}", x.LastName, x.FirstName, x.Mi) }));
                        return comboboxValues.OrderBy(p => p.Caption).ToList();
                    }
                case "field look up":
                    {
                        if (!metadata.IsRequired)
                            comboboxValues.Add(new Combobox { Value = string.Empty, Caption = string.Empty });
                        // Field-based values are keyed by list type code and the metadata's
                        // project id instead of by entity code, so lists of different types keep
                        // separate values.
                        comboboxValues.AddRange(_customFieldManager.GetFieldBasedValuesForLists(listTypeCode, fieldName, metadata.ProjectId)
                                                                   .GroupBy(x => x.Caption)
                                                                   .Select(x => x.FirstOrDefault()).Where(x => !string.IsNullOrWhiteSpace(x?.Caption))
                                                                   .Select(x => new Combobox { Value = x.Caption, Caption = x.Caption }));
                        return comboboxValues;
                    }
                case "look up":
                // All three sub-types share one path. Each of them yields whatever the field's
                // DropDownSQL returns, plus the blank entry when the field is optional.
                case"multiselect":
                case "sql look up":
                    {
                        if (!metadata.IsRequired)
                            comboboxValues.Add(new Combobox { Value = string.Empty, Caption = string.Empty });
                        comboboxValues.AddRange(_customFieldManager.GetLookUpValues(metadata.DropDownSQL));
                        return comboboxValues;
                    }
                case "sql look up sub":
                    {
                        if (!metadata.IsRequired)
                            comboboxValues.Add(new Combobox { Value = string.Empty, Caption = string.Empty });
                        // Sub-lookups go through GetSubLookUpValues, as in the entity version.
                        comboboxValues.AddRange(_customFieldManager.GetSubLookUpValues(metadata.DropDownSQL));
                        return comboboxValues;
                    }
                default:
                    {
                        // The validation type for list custom fields is
                        // "Lists-<ListTypeCode>-<FieldName>", which keeps values separate for each
                        // list type.
                        var validationCode = $"{EntityCode.Lists}-{listTypeCode}-{fieldName}";
                        // Validations are stored under the custom field group id, not the project
                        // id, the same as in the entity version's look up branch.
                        var groupId = _requestContext.GetCustomFieldGroupId();
                        // isRequired is false, so a blank entry comes first unless the field type
                        // is MultiSelect.
                        return GetFieldValidationsCombobox(validationCode, groupId, false, metadata.FieldType);
                    }
            }
        }


        /// <summary>
        /// This builds values for a list's own columns, matched by their FieldTypes value. Unknown
        /// types read the validation table for the list.
        /// </summary>
        private List<Combobox> GetComboboxValuesForListField(Metadata metadata)
        {
            // Starts empty so a null name or a name without "Field" returns empty, and the list
            // custom-field resolver is tried next.
            var comboboxValues = new List<Combobox>();

            var fieldName = metadata?.Name;
            if (fieldName == null)
            {
                return comboboxValues;
            }

            var fieldType = metadata.FieldType;
            // List columns use the request's project and department, not metadata.ProjectId, so
            // the result depends on which project the request is for.
            var projId = _requestContext.ProjId;
            var deptId = _requestContext.DeptId;
            // Only names that contain "Field" are treated as list columns. Other names return
            // empty, so the next resolver in the chain is tried.
            if (!fieldName.Contains("Field"))
            {
                return comboboxValues;
            }

            // Built before the type check because both the unparsed path and the default branch
            // read validations with it. For a list type code ABC and a field Field1 it is
            // "Lists-ABC-Field1".
            var validationCode = $"{EntityCode.Lists}-{metadata.ListTypeCode}-{fieldName}";
            FieldTypes fieldTypeEnum;
            // A field type that is not a FieldTypes name goes straight to the validation table
            // instead of failing.
            if (!Enum.TryParse(metadata.FieldType, out fieldTypeEnum))
            {
                // Enum.TryParse without an ignore-case flag is case-sensitive, so "lookup" does
                // not match LookUp and lands here, reading validations as an optional field.
                return GetFieldValidationsComboboxForLists(validationCode, projId, false, fieldType);
            }
            switch (fieldTypeEnum)
            {
                // Field owners can be anyone in the current department. The assigned-to case below
                // only lists members of the current project.
                case FieldTypes.FieldOwner:
                    {
                        var persons = _personManager.GetUsersByDeptId(deptId);
                        if (!metadata.IsRequired)
                            comboboxValues.Add(new Combobox { Value = "0", Caption = string.Empty });
                        // The current-user placeholder is added whatever IsRequired says. Because
                        // the whole list is sorted afterwards, its position depends on how its
                        // bracket caption compares with the names.
                        comboboxValues.Add(new Combobox { Value = "-1", Caption = "[User Currently Logged On]" });
                        comboboxValues.AddRange(persons.Select(x =>
                            new Combobox
                            {
                                Value = x.Id.ToString(),
                                Caption = $"{x.LastName}, {x.FirstName} {x.Mi}"
                            })
                        );
                        // The whole list is sorted by caption, so the blank entry comes first and
                        // "[User Currently Logged On]" sorts among the names by its bracket.
                        return comboboxValues.OrderBy(p => p.Caption).ToList();
                    }
                case FieldTypes.AssignedTo:
                    {
                        // Project members come from the request's project id.
                        var persons = _personManager.GetUsersByProjId(projId);
                        if (!metadata.IsRequired)
                            comboboxValues.Add(new Combobox { Value = "0", Caption = string.Empty });
                        comboboxValues.Add(new Combobox { Value = "-1", Caption = "[User Currently Logged On]" });
                        comboboxValues.AddRange(persons.Select(x =>
                            new Combobox
                            {
                                Value = x.Id.ToString(),
                                Caption = $"{x.LastName}, {x.FirstName} {x.Mi}"
                            })
                        );
                        return comboboxValues.OrderBy(p => p.Caption).ToList();
                    }
                // Plain lookups and multi-selects both run DropDownSQL as is. Duplicates are kept
                // and the query's order is preserved.
                case FieldTypes.LookUp:
                case FieldTypes.MultiSelect:
                    {
                        if (!metadata.IsRequired)
                            comboboxValues.Add(new Combobox { Value = string.Empty, Caption = string.Empty });
                        comboboxValues.AddRange(_customFieldManager.GetLookUpValues(metadata.DropDownSQL));
                        return comboboxValues;
                    }
                // The only branch that changes the request context, and it does so only for the
                // duration of the lookup query.
                case FieldTypes.FieldLookup:
                    {
                        if (!metadata.IsRequired)
                            comboboxValues.Add(new Combobox { Value = string.Empty, Caption = string.Empty });

                        string originalListTypeCode = null;
                        string originalListCaption = null;
                        // Only in a Lists request is the context switched to the list the field is
                        // based on. The lookup SQL is resolved against the request context, so it
                        // then reads the source list.
                        if (_requestContext.EntityCode == EntityCode.Lists)
                        {
                            // BasedOnGridId is compared with > 0, which is false when it is null
                            // or zero. In that case the lookup runs against the current list, and
                            // .Value is only read once the check has passed.
                            if (metadata.BasedOnGridId > 0)
                            {
                                // Only the first metadata row with that Id is used. If none is
                                // found, the context is left alone and the lookup runs against the
                                // current list.
                                var basedOnMetadata = _metadataManager.GetCollection(x => x.Id == metadata.BasedOnGridId.Value)
                                                                      .FirstOrDefault();
                                if (basedOnMetadata != null)
                                {
                                    // The original list code and caption are saved here and
                                    // restored after the query. If they were not restored, later
                                    // fields in the same request would resolve against the
                                    // based-on list.
                                    originalListTypeCode = _requestContext.ListTypeCode;
                                    originalListCaption = _requestContext.ListCaption;
                                    // From here until the restore below, lookups in this request
                                    // resolve against the based-on list.
                                    _requestContext.ListTypeCode = basedOnMetadata.ListTypeCode;
                                    _requestContext.ListCaption = basedOnMetadata.ListTypeCode;
                                }
                            }
                        }
                        // Field lookups keep one entry per distinct caption and drop blank
                        // captions. The caption is then used as both Value and Caption, so the
                        // stored value is the text, not an id.
                        comboboxValues.AddRange(_customFieldManager.GetLookUpValues(metadata.DropDownSQL)
                                                                    .GroupBy(x => x.Caption)
                                                                    .Select(x => x.FirstOrDefault()).Where(x => !string.IsNullOrWhiteSpace(x?.Caption))
                                                                    .Select(x => new Combobox { Value = x.Caption, Caption = x.Caption }));

                        // A non-null saved code means the context was switched, so it must be put
                        // back. When no switch happened, the context is left untouched.
                        if (originalListTypeCode != null)
                        {
                            // Both values are put back together, so the list type code and caption
                            // return to exactly what they were before the switch.
                            _requestContext.ListTypeCode = originalListTypeCode;
                            _requestContext.ListCaption = originalListCaption;
                        }
                        return comboboxValues;
                    }
                // Sub lookups here run through GetLookUpValues and keep duplicate and blank
                // captions, unlike the FieldLookup branch above.
                case FieldTypes.FieldSubLookup:
                    {
                        if (!metadata.IsRequired)
                            comboboxValues.Add(new Combobox { Value = string.Empty, Caption = string.Empty });
                        comboboxValues.AddRange(_customFieldManager.GetLookUpValues(metadata.DropDownSQL));
                        return comboboxValues;
                    }
                // Dependent lookups use GetSubLookUpValues, so they share the sub-lookup path that
                // custom-field "sql look up sub" fields use.
                case FieldTypes.FieldDependentLookup:
                    {
                        if (!metadata.IsRequired)
                            comboboxValues.Add(new Combobox { Value = string.Empty, Caption = string.Empty });
                        comboboxValues.AddRange(_customFieldManager.GetSubLookUpValues(metadata.DropDownSQL));
                        return comboboxValues;
                    }
                default:
                    {
                        // Known FieldTypes values with no case above read validations as an
                        // optional field, passing the raw fieldType so that MultiSelect gets no
                        // blank entry.
                        return GetFieldValidationsComboboxForLists(validationCode, projId, false, fieldType);
                    }
            }
        }

        /// <summary>
        /// Built-in bug fields. Names are matched after ToLower, so "OwnerName" and "ownername"
        /// give the same list. Unknown names give an empty list.
        /// </summary>
        private IEnumerable<Combobox> GetComboboxValuesForBugEntityFields(Metadata metadata)
        {
            var fieldName = metadata?.Name;
            if (fieldName == null)
            {
                return new List<Combobox>();
            }

            var projId = metadata.ProjectId;
            // metadata.ProjectId supplies the project for the user and validation lookups in this
            // switch.
            switch (fieldName.ToLower())
            {
                // The folder list is not filtered by project in this code, only by IsActive. It is
                // the same for every entity that has a folderid field.
                case "folderid":
                    return GetComboboxValuesForFolderIdField();

                case "ownername":
                    // The third argument adds the "[Assigned To]" placeholder, so the owner can
                    // follow the assignee.
                    return GetComboboxValuesForUserNameField(projId, metadata.IsRequired, true);

                case "assignedtoname":
                    // Only the owner placeholder is added, so an assignee field cannot point at
                    // itself.
                    return GetComboboxValuesForUserNameField(projId, metadata.IsRequired, hasOwner: true);

                case "openedbyname":
                case "closedbyname":
                case "resolvedbyname":
                case "username":
                    // Both placeholders are offered for the by-name fields.
                    return GetComboboxValuesForUserNameField(projId, metadata.IsRequired, true, true);

                // Each of these fields maps to one fixed validation type, read for the field's
                // project and honouring its IsRequired flag. For example, prioritycode reads
                // "BugPriority" rows, and an optional field gets a blank entry first.
                case "functionalareacode":
                    return GetFieldValidationsCombobox("FunctionalArea", projId, metadata.IsRequired);

                case "howfoundcode":
                    return GetFieldValidationsCombobox("BugHowFound", projId, metadata.IsRequired);

                case "issuecode":
                    return GetFieldValidationsCombobox("BugIssue", projId, metadata.IsRequired);

                case "modulecode":
                    return GetFieldValidationsCombobox("BugModule", projId, metadata.IsRequired);

                case "prioritycode":
                    return GetFieldValidationsCombobox("BugPriority", projId, metadata.IsRequired);

                case "resolutioncode":
                    return GetFieldValidationsCombobox("BugResolution", projId, metadata.IsRequired);

                case "severitycode":
                    return GetFieldValidationsCombobox("BugSeverity", projId, metadata.IsRequired);

                case "softwareversioncode":
                    return GetFieldValidationsCombobox("SoftwareVersion", projId, metadata.IsRequired);

                case "statuscode":
                    // Status code is always treated as required here, so no blank entry is
                    // offered.
                    return GetStatusCodeCombobox(EntityCode.Bugs, projId, true).ToList();

                default:
                    return new List<Combobox>();
            }
        }

        /// <summary>
        /// Last step of the list chain. It handles only user-name columns that neither the
        /// list-column nor the list custom-field resolver claimed.
        /// </summary>
        private IEnumerable<Combobox> GetComboboxValuesForListEntityFields(Metadata metadata)
        {
            var fieldName = metadata?.Name;
            if (fieldName == null)
            {
                return new List<Combobox>();
            }

            // The project id comes from the metadata, so the users listed are the members of that
            // project.
            var projId = metadata.ProjectId;

            switch (fieldName.ToLower())
            {
                case "ownername":
                case "openedbyname":
                case "username":
                    // List user fields get only the current-user placeholder, with no assignee or
                    // owner.
                    return GetComboboxValuesForUserNameField(projId, metadata.IsRequired, false);

                default:
                    return new List<Combobox>();
            }
        }

        /// <summary>
        /// Follows the bug layout: folder, user-name fields with placeholders, grouping validations
        /// and status code.
        /// </summary>
        private IEnumerable<Combobox> GetComboboxValuesForFunctionalSpecEntityFields(Metadata metadata)
        {
            var fieldName = metadata?.Name;
            if (fieldName == null)
            {
                return new List<Combobox>();
            }

            var projId = metadata.ProjectId;

            switch (fieldName.ToLower())
            {
                case "folderid":
                    return GetComboboxValuesForFolderIdField();

                case "ownername":
                    return GetComboboxValuesForUserNameField(projId, metadata.IsRequired, true);

                case "assignedtoname":
                    return GetComboboxValuesForUserNameField(projId, metadata.IsRequired, hasOwner: true);

                case "openedbyname":
                case "username":
                    return GetComboboxValuesForUserNameField(projId, metadata.IsRequired, true, true);

                // Grouping and sub-grouping read two separate validation types, so their values
                // are maintained independently.
                case "grouping":
                    return GetFieldValidationsCombobox("FunctionalSpecGroup", projId, metadata.IsRequired);

                case "subgrouping":
                    return GetFieldValidationsCombobox("FunctionalSpecSGroup", projId, metadata.IsRequired);

                case "statuscode":
                    // Status is read as required here, with no blank entry, unlike the task
                    // entity.
                    return GetStatusCodeCombobox(EntityCode.FunctionalSpecs, projId, true).ToList();

                default:
                    return new List<Combobox>();
            }
        }

        /// <summary>
        /// The list declared here is used only by the releasetype case. Every other case returns
        /// its own list.
        /// </summary>
        private IEnumerable<Combobox> GetComboboxValuesForReleaseEntityFields(Metadata metadata)
        {
            var comboboxValues = new List<Combobox>();

            var fieldName = metadata?.Name;
            if (fieldName == null)
            {
                return new List<Combobox>();
            }

            var projId = metadata.ProjectId;

            switch (fieldName.ToLower())
            {
                case "folderid":
                    return GetComboboxValuesForFolderIdField();

                case "ownername":
                    // Release user fields follow the same placeholder pattern as bugs: owner gets
                    // the assignee placeholder, assigned-to gets the owner placeholder, and
                    // username gets both.
                    return GetComboboxValuesForUserNameField(projId, metadata.IsRequired, true);

                case "assignedtoname":
                    return GetComboboxValuesForUserNameField(projId, metadata.IsRequired, hasOwner: true);

                case "username":
                    return GetComboboxValuesForUserNameField(projId, metadata.IsRequired, true, true);

                case "releasetype":
                    // These are fixed enum names, not validation rows. The stored value is the
                    // enum name, for example "ALPHA".
                    comboboxValues.Add(new Combobox { Value = ReleaseType.ALPHA.ToString(), Caption = ReleaseType.ALPHA.ToString() });
                    comboboxValues.Add(new Combobox { Value = ReleaseType.BETA.ToString(), Caption = ReleaseType.BETA.ToString() });
                    comboboxValues.Add(new Combobox { Value = ReleaseType.RELEASE.ToString(), Caption = ReleaseType.RELEASE.ToString() });
                    return comboboxValues;

                case "statuscode":
                    return GetStatusCodeCombobox(EntityCode.Release, projId, true).ToList();

                default:
                    return new List<Combobox>();
            }
        }

        /// <summary>
        /// Test entity fields. The host field lists the active hosts of the current department, not
        /// of the field's project.
        /// </summary>
        private IEnumerable<Combobox> GetComboboxValuesForTestEntityFields(Metadata metadata)
        {
            var fieldName = metadata?.Name;
            if (fieldName == null)
            {
                return new List<Combobox>();
            }

            var projId = metadata.ProjectId;

            switch (fieldName.ToLower())
            {
                case "folderid":
                    return GetComboboxValuesForFolderIdField();

                case "ownername":
                    return GetComboboxValuesForUserNameField(projId, metadata.IsRequired, true);

                case "assignedtoname":
                    return GetComboboxValuesForUserNameField(projId, metadata.IsRequired, hasOwner: true);

                case "username":
                // lastrunbyname shares the username list, so it offers both the assignee and the
                // owner placeholders.
                case "lastrunbyname":
                    return GetComboboxValuesForUserNameField(projId, metadata.IsRequired, true, true);

                case "defaulthostname":
                    return GetComboboxValuesForHostField(metadata.IsRequired);

                case "executiontype":
                    return GetFieldValidationsCombobox("TestExecutionType", projId, metadata.IsRequired);

                case "priority":
                    return GetFieldValidationsCombobox("TestPriority", projId, metadata.IsRequired);

                // Status for tests reads the Test status validation type, while lastrunstatus
                // below reads the TestRunItem one.
                case "statuscode":
                    return GetStatusCodeCombobox(EntityCode.Test, projId, true).ToList();

                case "testtype":
                    return GetFieldValidationsCombobox("TestTestType", projId, metadata.IsRequired);

                case "lastrunstatus":
                    // "Awaiting Run" and "In Progress" are dropped because they are not final
                    // results. The comparison ignores case.
                    return GetStatusCodeCombobox(EntityCode.TestRunItem, projId, true).Where(c => 
                        string.Compare(c.Value, "Awaiting Run", true) != 0 &&
                        string.Compare(c.Value, "In Progress", true) != 0
                        ).ToList();

                default:
                    return new List<Combobox>();
            }
        }

        /// <summary>
        /// Test set fields mirror test fields, but read their own validation types such as
        /// "TestSetPriority".
        /// </summary>
        private IEnumerable<Combobox> GetComboboxValuesForTestSetEntityFields(Metadata metadata)
        {
            var fieldName = metadata?.Name;
            if (fieldName == null)
            {
                return new List<Combobox>();
            }

            var projId = metadata.ProjectId;

            switch (fieldName.ToLower())
            {
                case "folderid":
                    return GetComboboxValuesForFolderIdField();

                case "ownername":
                    return GetComboboxValuesForUserNameField(projId, metadata.IsRequired, true);

                case "assignedtoname":
                    return GetComboboxValuesForUserNameField(projId, metadata.IsRequired, hasOwner: true);

                case "username":
                case "lastrunbyusername":
                    return GetComboboxValuesForUserNameField(projId, metadata.IsRequired, true, true);

                // Hosts are chosen by id. The caption shows the name, OS and agents.
                case "defaulthostname":
                    return GetComboboxValuesForHostField(metadata.IsRequired);

                case "executiontype":
                    return GetFieldValidationsCombobox("TestSetExecutionType", projId, metadata.IsRequired);

                case "prioritycode":
                    return GetFieldValidationsCombobox("TestSetPriority", projId, metadata.IsRequired);

                case "statuscode":
                    return GetStatusCodeCombobox(EntityCode.TestSet, projId, true).ToList();

                case "lastrunstatus":
                    // Test set last-run status also drops "Paused", because it reads the TestRun
                    // status codes rather than the TestRunItem ones.
                    return GetStatusCodeCombobox(EntityCode.TestRun, projId, true).Where(c =>
                        string.Compare(c.Value, "Awaiting Run", true) != 0 &&
                        string.Compare(c.Value, "Paused", true) != 0 &&
                        string.Compare(c.Value, "In Progress", true) != 0
                        ).ToList();

                default:
                    return new List<Combobox>();
            }
        }

        /// <summary>
        /// Configurations have no folder-independent user lists other than owner and opened-by or
        /// username.
        /// </summary>
        private IEnumerable<Combobox> GetComboboxValuesForTestConfigurationEntityFields(Metadata metadata)
        {
            var fieldName = metadata?.Name;
            if (fieldName == null)
            {
                return new List<Combobox>();
            }

            var projId = metadata.ProjectId;

            switch (fieldName.ToLower())
            {
                case "folderid":
                    return GetComboboxValuesForFolderIdField();

                case "ownername":
                    // With the defaults, this list offers only the current-user placeholder before
                    // the names.
                    return GetComboboxValuesForUserNameField(projId, metadata.IsRequired);

                case "openedbyname":
                case "username":
                    // Owner is offered but assignee is not, because configurations have no
                    // assignee field in this switch.
                    return GetComboboxValuesForUserNameField(projId, metadata.IsRequired, hasAssignee: false, hasOwner: true);

                default:
                    return new List<Combobox>();
            }
        }

        /// <summary>
        /// Only assignedtoname is handled. With the default flags it offers the current-user
        /// placeholder but neither the assignee nor the owner placeholder.
        /// </summary>
        private IEnumerable<Combobox> GetComboboxValuesForTestHostEntityFields(Metadata metadata)
        {
            var fieldName = metadata?.Name;
            if (fieldName == null)
            {
                return new List<Combobox>();
            }
            var projId = metadata.ProjectId;

            switch (fieldName.ToLower())
            {
                case "assignedtoname":
                    return GetComboboxValuesForUserNameField(projId, metadata.IsRequired);

                default:
                    return new List<Combobox>();
            }
        }

        /// <summary>
        /// Schedule fields mix fixed lists (days and times), validation rows and records read from
        /// the host, release and configuration managers.
        /// </summary>
        private IEnumerable<Combobox> GetComboboxValuesForTestSchedulesEntityFields(Metadata metadata)
        {
            var fieldName = metadata?.Name;
            if (fieldName == null)
            {
                return new List<Combobox>();
            }
            var projId = metadata.ProjectId;

            switch (fieldName.ToLower())
            {
                case "agents":
                    // Project id 0 reads the agent values shared across all projects.
                    return GetFieldValidationsCombobox("TestAutomationAgent", 0, true);

                // Host choices come from the request's department, whatever the schedule's project
                // is.
                case "hostname":
                    return GetComboboxValuesForHostField(metadata.IsRequired);

                // Releases and configurations are read for the request's project id.
                // metadata.ProjectId is not used for these two.
                case "releasename":
                    return GetComboboxValuesForReleaseField(metadata.IsRequired);

                case "configurationname":
                    return GetComboboxValuesForConfigurationField(metadata.IsRequired);

                case "openedbyname":
                case "username":
                    return GetComboboxValuesForUserNameField(projId, metadata.IsRequired);

                // Days and times are hard-coded lists, so adding a slot means editing those
                // methods.
                case "daysrun":
                    return GetComboboxValuesForDaysRunField();

                case "timerun":
                    return GetComboboxValuesForTimeRunField();

                default:
                    return new List<Combobox>();
            }
        }

        /// <summary>
        /// Test run fields: the runner and the status.
        /// </summary>
        private IEnumerable<Combobox> GetComboboxValuesForTestRunEntityFields(Metadata metadata)
        {
            var fieldName = metadata?.Name;
            if (fieldName == null)
            {
                return new List<Combobox>();
            }
            var projId = metadata.ProjectId;

            switch (fieldName.ToLower())
            {
                // Both the id and the name field get the same list, whose Value is the person id.
                case "runbyuserid":
                case "runbyusername":
                    return GetComboboxValuesForUserNameField(projId, metadata.IsRequired);
                case "statuscode":
                    // A run's status cannot be set to "Paused" from this list.
                    return GetStatusCodeCombobox(EntityCode.TestRun, projId, true).Where(c => string.Compare(c.Value, "Paused", true) != 0).ToList();
                default:
                    return new List<Combobox>();
            }
        }

        /// <summary>
        /// Automation fields read shared validations with project id 0, or run the field's own SQL
        /// for the run mode.
        /// </summary>
        private List<Combobox> GetComboboxValuesForTestAutomationsEntityFields(Metadata metadata)
        {
            var fieldName = metadata?.Name;
            if (fieldName == null)
            {
                return new List<Combobox>();
            }

            switch (fieldName.ToLower())
            {
                // Same validation type and shared project id 0 as the schedule agents field, so
                // both fields offer the same agent list.
                case "agent":
                    return GetFieldValidationsCombobox("TestAutomationAgent", 0, true);

                case "reporttype":
                    // Report types are read with project id 0, so they are shared, and the list
                    // never has a blank entry.
                    return GetFieldValidationsCombobox("TestAutomationReportType", 0, true);

                // The run-mode SQL runs as stored. Unlike GetComboboxValues, no tokens are
                // substituted first.
                case "runinplacedescription":
                    return GetComboboxValuesForRunModeField(metadata.DropDownSQL);

                default:
                    return new List<Combobox>();
            }
        }

        /// <summary>
        /// Project task fields follow the bug pattern, plus a requested-by field that stores names.
        /// </summary>
        private IEnumerable<Combobox> GetComboboxValuesForProjectTaskEntityFields(Metadata metadata)
        {
            var fieldName = metadata?.Name;
            if (fieldName == null)
            {
                return new List<Combobox>();
            }

            var projId = metadata.ProjectId;

            switch (fieldName.ToLower())
            {
                case "folderid":
                    return GetComboboxValuesForFolderIdField();

                case "ownername":
                    return GetComboboxValuesForUserNameField(projId, metadata.IsRequired, true);

                case "assignedtoname":
                    return GetComboboxValuesForUserNameField(projId, metadata.IsRequired, hasOwner: true);

                case "username":
                    return GetComboboxValuesForUserNameField(projId, metadata.IsRequired, true, true);

                // Requested-by lists project members by formatted name. Its blank entry has an
                // empty Value rather than "0".
                case "requestedby":
                    return GetComboboxValuesForRequestedbyField(projId, metadata.IsRequired);

                case "prioritycode":
                    return GetFieldValidationsCombobox("TaskPriority", projId, metadata.IsRequired);

                case "statuscode":
                    // Unlike the other entities, task status honours the field's IsRequired flag.
                    return GetStatusCodeCombobox(EntityCode.Task, projId, metadata.IsRequired).ToList();

                default:
                    return new List<Combobox>();
            }
        }

        /// <summary>
        /// Only the separator field has values. Every other list-manager field gets an empty list.
        /// </summary>
        private List<Combobox> GetComboboxValuesForListManagerEntityFields(Metadata metadata)
        {
            var fieldName = metadata?.Name;
            if (fieldName == null)
            {
                return new List<Combobox>();
            }

            switch (fieldName.ToLower())
            {
                // Separator choices come from the validation manager, with the code as Value and
                // the description as Caption.
                case "listdataseparatedby":
                    return GetComboboxValuesForListDataSeparatedField();

                default:
                    return new List<Combobox>();
            }
        }

        /// <summary>
        /// The groupId argument is matched against the ProjectId column. Callers pass a project id,
        /// a custom field group id, or 0 for settings shared across projects.
        /// </summary>
        private List<Combobox> GetFieldValidationsCombobox(string validationCode, int groupId, bool isRequired, string fieldType = "")
        {
            // Restricting by AppCode keeps each application's validation rows apart, even when
            // they share a validation type and project id.
            var appCode = _settingsProvider.AppCode;
            // The result is the optional blank entry first, then the rows sorted by SortOrder,
            // with Code breaking ties. For example, rows (2,"B"), (1,"C") and (1,"A") give "A",
            // "C", "B". Code is used as both Value and Caption.
            var values = new List<Combobox>();
            // A blank first entry lets an optional field be cleared. MultiSelect fields never get
            // it, because an empty selection already means none.
            if (!isRequired)
            {
                // The fieldType default of "" keeps this comparison free of nulls. A null argument
                // would throw here.
                if (fieldType.ToLower() != FieldTypes.MultiSelect.ToString().ToLower())
                    values.Add(new Combobox { Value = "", Caption = string.Empty });
            }

            // Sorting is done based on column SortOrder
            values.AddRange((from r in _validationManager.GetCollectionNoLock(x => x.ValidationType == validationCode
                                                                                && x.ProjectId == groupId && x.AppCode == appCode)
                             orderby r.SortOrder, r.Code
                             select new Combobox { Value = r.Code, Caption = r.Code }));
            return values;
        }

        /// <summary>
        /// Same logic as GetFieldValidationsCombobox, with the same blank-entry and sorting rules.
        /// List callers pass the request's project id here rather than a group id.
        /// </summary>
        private List<Combobox> GetFieldValidationsComboboxForLists(string validationCode, int projectId, bool isRequired, string fieldType = "")
        {
            // AppCode limits the rows to the current application, as in the entity version.
            var appCode = _settingsProvider.AppCode;
            var values = new List<Combobox>();
            if (!isRequired)
            {
                if (fieldType.ToLower() != FieldTypes.MultiSelect.ToString().ToLower())
                    values.Add(new Combobox { Value = "", Caption = string.Empty });
            }

            // Sorting is done based on column SortOrder
            values.AddRange((from r in _validationManager.GetCollectionNoLock(x => x.ValidationType == validationCode
                                                                                && x.AppCode == appCode
                                                                                && x.ProjectId == projectId)
                             orderby r.SortOrder, r.Code
                             select new Combobox { Value = r.Code, Caption = r.Code }));
            return values;
        }

        /// <summary>
        /// Folder choices: a blank "0" entry followed by every active folder.
        /// </summary>
        private List<Combobox> GetComboboxValuesForFolderIdField()
        {
            var comboboxValues = new List<Combobox>();
            // The folder list always starts with a blank "0" entry, whatever IsRequired says,
            // because the callers pass no flag.
            comboboxValues.Add(new Combobox { Value = "0", Caption = string.Empty });

            // The folder id is the Value and the full folder name is the Caption. Folders keep the
            // order the folder manager returns them in, with no sort here.
            comboboxValues.AddRange(_folderManager.GetCollection(x => x.IsActive).Select(x=> new Combobox { Value = x.Id.ToString(), Caption =x.FullFolderName}));
            return comboboxValues;
        }

        /// <summary>
        /// Public helper used by most entity switches. Without the optional flags, only the blank
        /// entry (for optional fields) and the current-user placeholder come before the names.
        /// </summary>
        public IEnumerable<Combobox> GetComboboxValuesForUserNameField(int projectId, bool isRequired, bool hasAssignee = false, bool hasOwner = false)
        {
            var persons = _personManager.GetUsersByProjId(projectId);
            return GetUsersCombobox(persons, isRequired, hasAssignee, hasOwner);
        }

        #region Auto log-off

        /// <summary>
        /// A fixed list in ascending order of minutes. The Value is parsed elsewhere, so captions
        /// can change but values must stay numeric strings.
        /// </summary>
        public IEnumerable<Combobox> GetComboboxValuesForAutoLogOff()
        {
            // The Value is a count of minutes. For example, "120" is 2 hours and "1440" is 24
            // hours.
            return new List<Combobox>
            {
                new Combobox{ Value = "15", Caption = "15 minutes"},
                new Combobox{ Value = "30", Caption = "30 minutes"},
                new Combobox{ Value = "45", Caption = "45 minutes"},
                new Combobox{ Value = "60", Caption = "1 hour"},
                new Combobox{ Value = "120", Caption = "2 hours"},
                new Combobox{ Value = "180", Caption = "3 hours"},
                new Combobox{ Value = "240", Caption = "4 hours"},
                new Combobox{ Value = "300", Caption = "5 hours"},
                new Combobox{ Value = "360", Caption = "6 hours"},
                new Combobox{ Value = "420", Caption = "7 hours"},
                new Combobox{ Value = "480", Caption = "8 hours"},
                new Combobox{ Value = "540", Caption = "9 hours"},
                new Combobox{ Value = "600", Caption = "10 hours"},
                new Combobox{ Value = "660", Caption = "11 hours"},
                new Combobox{ Value = "720", Caption = "12 hours"},
                new Combobox{ Value = "1440", Caption = "24 hours"}
            };
        }
        #endregion Auto log-off

        /// <summary>
        /// A fixed list of two import profiles. Changing a Value would stop it from matching
        /// profiles already stored under the old name.
        /// </summary>
        public IEnumerable<Combobox> GetComboboxValuesForTestImportProfile()
        {
            // These Value strings are the stored profile names. Only the captions are shown to the
            // user.
            return new List<Combobox>
            {
                new Combobox{ Value = "MultipleStepsInCell", Caption = "Multiple steps in cell"},
                new Combobox{ Value = "OneRowPerStep", Caption = "One row per step"}
            };
        }

        #region With/Without EntityAccess

        /// <summary>
        /// The entity code is passed by its enum name as the access key, for example "Bugs".
        /// </summary>
        public IEnumerable<Combobox> GetComboboxValuesForUserNameFieldWithEntityAccess(int projectId, EntityCode entityCode, bool isRequired, bool hasAssignee = false, bool hasOwner = false)
        {
            // Only people who have access to the given entity in the project are listed.
            var persons = _personManager.GetUsersByProjIdWithEntityAccess(projectId, entityCode.ToString());
            // The person list here already reflects entity access. Placeholders and ordering are
            // the same as for plain project members.
            return GetUsersCombobox(persons, isRequired, hasAssignee, hasOwner);
        }

        public IEnumerable<Combobox> GetComboboxValuesForUserNameFieldWithEntityAccessForLists(int projectId, string listTypeCode, bool isRequired, bool hasAssignee = false, bool hasOwner = false)
        {
            // List entity access is checked under the key "Lists-<ListTypeCode>", matching the
            // list validation codes.
            var persons = _personManager.GetUsersByProjIdWithEntityAccess(projectId, string.Format("{0}-{1}", EntityCode.Lists, listTypeCode));
            // Only the selection of people differs from the plain version. The placeholders and
            // the sorting are shared through GetUsersCombobox.
            return GetUsersCombobox(persons, isRequired, hasAssignee, hasOwner);
        }

        /// <summary>
        /// The fixed entries come first and are not sorted. They are: blank ("0") only when the
        /// field is optional, "-1" for the current user, "-2" for the assignee and "-3" for the
        /// owner. Only the real people after them are sorted by caption.
        /// </summary>
        private List<Combobox> GetUsersCombobox(IEnumerable<Person> persons, bool isRequired, bool hasAssignee, bool hasOwner)
        {
            // The placeholders are added before the people and are never sorted, so the blank
            // entry and the negative ids always lead the list.
            var comboboxValues = new List<Combobox>();
            if (!isRequired)
                comboboxValues.Add(new Combobox { Value = "0", Caption = string.Empty });
            // Negative values are placeholders for people who are resolved later. They can never
            // clash with a real person id, which is always taken from x.Id.
            comboboxValues.Add(new Combobox { Value = "-1", Caption = "[User Currently Logged On]" });
            if (hasAssignee)
                comboboxValues.Add(new Combobox { Value = "-2", Caption = "[Assigned To]" });
            if (hasOwner)
                comboboxValues.Add(new Combobox { Value = "-3", Caption = "[Owner]" });

            // Only the projected people are sorted, by "Last, First MI". For example, an optional
            // field with hasAssignee and people Smith and Adams gives "0", "-1", "-2", then Adams,
            // then Smith.
            comboboxValues.AddRange(persons
            .Select(x =>
                    new Combobox
                    {
                        Value = x.Id.ToString(),
                        Caption = string.Format("{0}, {1} {2}", x.LastName, x.FirstName, x.Mi)
                    }
                )
            .OrderBy(p => p.Caption));

            return comboboxValues;
        }
        #endregion With/Without EntityAccess

        #region Private APIs

        /// <summary>
        /// Requested-by stores the formatted name itself rather than a user id. Changing the "Last,
        /// First MI" format would stop saved values from matching.
        /// </summary>
        private List<Combobox> GetComboboxValuesForRequestedbyField(int projectId, bool isRequired)
        {
            // The blank entry's Value is empty because the field stores text, not an id.
            var comboboxValues = new List<Combobox>();
            if (!isRequired)
                comboboxValues.Add(new Combobox { Value = string.Empty, Caption = string.Empty });

            // People with identical names produce identical entries, because no de-duplication is
            // done and the name is the Value.
            var persons = _personManager.GetUsersByProjId(projectId);
            comboboxValues.AddRange(persons.Select(x => new Combobox
            {
                Value = $"{x.LastName}, {x.FirstName} {x.Mi}",
                Caption = $"{x.LastName}, {x.FirstName} {x.Mi}"
            }).OrderBy(p => p.Caption));

            return comboboxValues;
        }

        /// <summary>
        /// The hosts are the active ones in the current department. The value is the host id and
        /// the caption is "name - OS - agents".
        /// </summary>
        private List<Combobox> GetComboboxValuesForHostField(bool isRequired)
        {
            // The blank entry is "0" because the host id is the stored Value.
            var comboboxValues = new List<Combobox>();
            if (!isRequired)
                comboboxValues.Add(new Combobox { Value = "0", Caption = string.Empty });

            var deptId = _requestContext.DeptId;
            // Only active hosts in the request's department are offered, whatever project the
            // field belongs to.
            var testHosts = _testHostManager.GetCollection(x => x.DeptId == deptId && x.IsActive);
            // When no collection comes back, the list holds at most the blank entry.
            if (testHosts != null)
            {
                foreach (var testHost in testHosts)
                {
                    // The agent names are joined with commas, and the trailing comma is removed.
                    // The guard makes sure Remove only runs after at least one append. For
                    // example, agents A and B give "Host - OS - A,B".
                    var agents = new StringBuilder();
                    if (testHost.Agents != null && testHost.Agents.Length > 0)
                    {
                        foreach (var agent in testHost.Agents)
                        {
                            agents.Append(agent).Append(",");
                        }
                        // This removes the single trailing comma added by the loop above.
                        agents.Remove(agents.Length - 1, 1);
                    }
                    // A host with no agents still appears, with an empty last part. For example,
                    // host H1 on OS X with no agents gives "H1 - X - ".
                    comboboxValues.Add(new Combobox
                    {
                        Value = testHost.Id.ToString(),
                        Caption = $"{testHost.HostName} - {testHost.OS} - {agents}"
                    });
                }
            }

            return comboboxValues;
        }

        private List<Combobox> GetComboboxValuesForReleaseField(bool isRequired)
        {
            // The blank entry is "0" because the release id is the stored Value.
            var comboboxValues = new List<Combobox>();
            if (!isRequired)
                comboboxValues.Add(new Combobox { Value = "0", Caption = string.Empty });

            // The request's project, not the field's, decides which releases are listed.
            var projId = _requestContext.ProjId;
            // Releases are sorted by their folder-qualified name but shown by FullReleaseName, so
            // the order can follow folder grouping rather than the visible text.
            var releases = _releaseManager.GetCollection(x => x.ProjectId == projId && x.IsActive).OrderBy(r => r.FullReleaseNameWithFolder);
            if (releases != null)
            {
                foreach (var release in releases)
                {
                    // The release id is the Value. FullReleaseName is shown, while the sort used
                    // FullReleaseNameWithFolder.
                    comboboxValues.Add(new Combobox
                    {
                        Value = release.Id.ToString(),
                        Caption = release.FullReleaseName
                    });
                }
            }

            return comboboxValues;
        }

        private List<Combobox> GetComboboxValuesForConfigurationField(bool isRequired)
        {
            // The blank entry is "0" because the configuration id is the stored Value.
            var comboboxValues = new List<Combobox>();
            if (!isRequired)
                comboboxValues.Add(new Combobox { Value = "0", Caption = string.Empty });

            var projId = _requestContext.ProjId;
            // Active configurations of the request's project, in the order the manager returns
            // them, with no sort here.
            var configurations = _testConfigurationManager.GetCollection(x => x.ProjectId == projId && x.IsActive);
            if (configurations != null)
            {
                foreach (var configuration in configurations)
                {
                    // The configuration id is the Value and its Title is the Caption.
                    comboboxValues.Add(new Combobox
                    {
                        Value = configuration.Id.ToString(),
                        Caption = configuration.Title
                    });
                }
            }

            return comboboxValues;
        }

        private List<Combobox> GetComboboxValuesForListDataSeparatedField()
        {
            // The separator Value is the code and the Caption is its description.
            return _validationManager.GetListDataSeparatedBy().Select(x => new Combobox { Value = x.Code, Caption = x.Description }).ToList();
        }

        public IEnumerable<Combobox> GetComboboxValuesForDaysRunField()
        {
            // The three-letter day names are stored as they are shown, in order from Monday to
            // Sunday.
            return new List<Combobox>
            {
                new Combobox{ Value = "Mon", Caption = "Mon"},
                new Combobox{ Value = "Tue", Caption = "Tue"},
                new Combobox{ Value = "Wed", Caption = "Wed"},
                new Combobox{ Value = "Thu", Caption = "Thu"},
                new Combobox{ Value = "Fri", Caption = "Fri"},
                new Combobox{ Value = "Sat", Caption = "Sat"},
                new Combobox{ Value = "Sun", Caption = "Sun"}
            };
        }

        private List<Combobox> GetComboboxValuesForTimeRunField()
        {
            // There are 96 quarter-hour slots in 12-hour text with a leading zero, running from
            // 12:00 AM to 11:45 PM. The Value is the same text.
            return new List<Combobox>
            {
                new Combobox{ Value = "12:00 AM", Caption = "12:00 AM"},
                new Combobox{ Value = "12:15 AM", Caption = "12:15 AM"},
                new Combobox{ Value = "12:30 AM", Caption = "12:30 AM"},
                new Combobox{ Value = "12:45 AM", Caption = "12:45 AM"},
                new Combobox{ Value = "01:00 AM", Caption = "01:00 AM"},
                new Combobox{ Value = "01:15 AM", Caption = "01:15 AM"},
                new Combobox{ Value = "01:30 AM", Caption = "01:30 AM"},
                new Combobox{ Value = "01:45 AM", Caption = "01:45 AM"},
                new Combobox{ Value = "02:00 AM", Caption = "02:00 AM"},
                new Combobox{ Value = "02:15 AM", Caption = "02:15 AM"},
                new Combobox{ Value = "02:30 AM", Caption = "02:30 AM"},
                new Combobox{ Value = "02:45 AM", Caption = "02:45 AM"},
                new Combobox{ Value = "03:00 AM", Caption = "03:00 AM"},
                new Combobox{ Value = "03:15 AM", Caption = "03:15 AM"},
                new Combobox{ Value = "03:30 AM", Caption = "03:30 AM"},
                new Combobox{ Value = "03:45 AM", Caption = "03:45 AM"},
                new Combobox{ Value = "04:00 AM", Caption = "04:00 AM"},
                new Combobox{ Value = "04:15 AM", Caption = "04:15 AM"},
                new Combobox{ Value = "04:30 AM", Caption = "04:30 AM"},
                new Combobox{ Value = "04:45 AM", Caption = "04:45 AM"},
                new Combobox{ Value = "05:00 AM", Caption = "05:00 AM"},
                new Combobox{ Value = "05:15 AM", Caption = "05:15 AM"},
                new Combobox{ Value = "05:30 AM", Caption = "05:30 AM"},
                new Combobox{ Value = "05:45 AM", Caption = "05:45 AM"},
                new Combobox{ Value = "06:00 AM", Caption = "06:00 AM"},
                new Combobox{ Value = "06:15 AM", Caption = "06:15 AM"},
                new Combobox{ Value = "06:30 AM", Caption = "06:30 AM"},
                new Combobox{ Value = "06:45 AM", Caption = "06:45 AM"},
                new Combobox{ Value = "07:00 AM", Caption = "07:00 AM"},
                new Combobox{ Value = "07:15 AM", Caption = "07:15 AM"},
                new Combobox{ Value = "07:30 AM", Caption = "07:30 AM"},
                new Combobox{ Value = "07:45 AM", Caption = "07:45 AM"},
                new Combobox{ Value = "08:00 AM", Caption = "08:00 AM"},
                new Combobox{ Value = "08:15 AM", Caption = "08:15 AM"},
                new Combobox{ Value = "08:30 AM", Caption = "08:30 AM"},
                new Combobox{ Value = "08:45 AM", Caption = "08:45 AM"},
                new Combobox{ Value = "09:00 AM", Caption = "09:00 AM"},
                new Combobox{ Value = "09:15 AM", Caption = "09:15 AM"},
                new Combobox{ Value = "09:30 AM", Caption = "09:30 AM"},
                new Combobox{ Value = "09:45 AM", Caption = "09:45 AM"},
                new Combobox{ Value = "10:00 AM", Caption = "10:00 AM"},
                new Combobox{ Value = "10:15 AM", Caption = "10:15 AM"},
                new Combobox{ Value = "10:30 AM", Caption = "10:30 AM"},
                new Combobox{ Value = "10:45 AM", Caption = "10:45 AM"},
                new Combobox{ Value = "11:00 AM", Caption = "11:00 AM"},
                new Combobox{ Value = "11:15 AM", Caption = "11:15 AM"},
                new Combobox{ Value = "11:30 AM", Caption = "11:30 AM"},
                new Combobox{ Value = "11:45 AM", Caption = "11:45 AM"},
                new Combobox{ Value = "12:00 PM", Caption = "12:00 PM"},
                new Combobox{ Value = "12:15 PM", Caption = "12:15 PM"},
                new Combobox{ Value = "12:30 PM", Caption = "12:30 PM"},
                new Combobox{ Value = "12:45 PM", Caption = "12:45 PM"},
                new Combobox{ Value = "01:00 PM", Caption = "01:00 PM"},
                new Combobox{ Value = "01:15 PM", Caption = "01:15 PM"},
                new Combobox{ Value = "01:30 PM", Caption = "01:30 PM"},
                new Combobox{ Value = "01:45 PM", Caption = "01:45 PM"},
                new Combobox{ Value = "02:00 PM", Caption = "02:00 PM"},
                new Combobox{ Value = "02:15 PM", Caption = "02:15 PM"},
                new Combobox{ Value = "02:30 PM", Caption = "02:30 PM"},
                new Combobox{ Value = "02:45 PM", Caption = "02:45 PM"},
                new Combobox{ Value = "03:00 PM", Caption = "03:00 PM"},
                new Combobox{ Value = "03:15 PM", Caption = "03:15 PM"},
                new Combobox{ Value = "03:30 PM", Caption = "03:30 PM"},
                new Combobox{ Value = "03:45 PM", Caption = "03:45 PM"},
                new Combobox{ Value = "04:00 PM", Caption = "04:00 PM"},
                new Combobox{ Value = "04:15 PM", Caption = "04:15 PM"},
                new Combobox{ Value = "04:30 PM", Caption = "04:30 PM"},
                new Combobox{ Value = "04:45 PM", Caption = "04:45 PM"},
                new Combobox{ Value = "05:00 PM", Caption = "05:00 PM"},
                new Combobox{ Value = "05:15 PM", Caption = "05:15 PM"},
                new Combobox{ Value = "05:30 PM", Caption = "05:30 PM"},
                new Combobox{ Value = "05:45 PM", Caption = "05:45 PM"},
                new Combobox{ Value = "06:00 PM", Caption = "06:00 PM"},
                new Combobox{ Value = "06:15 PM", Caption = "06:15 PM"},
                new Combobox{ Value = "06:30 PM", Caption = "06:30 PM"},
                new Combobox{ Value = "06:45 PM", Caption = "06:45 PM"},
                new Combobox{ Value = "07:00 PM", Caption = "07:00 PM"},
                new Combobox{ Value = "07:15 PM", Caption = "07:15 PM"},
                new Combobox{ Value = "07:30 PM", Caption = "07:30 PM"},
                new Combobox{ Value = "07:45 PM", Caption = "07:45 PM"},
                new Combobox{ Value = "08:00 PM", Caption = "08:00 PM"},
                new Combobox{ Value = "08:15 PM", Caption = "08:15 PM"},
                new Combobox{ Value = "08:30 PM", Caption = "08:30 PM"},
                new Combobox{ Value = "08:45 PM", Caption = "08:45 PM"},
                new Combobox{ Value = "09:00 PM", Caption = "09:00 PM"},
                new Combobox{ Value = "09:15 PM", Caption = "09:15 PM"},
                new Combobox{ Value = "09:30 PM", Caption = "09:30 PM"},
                new Combobox{ Value = "09:45 PM", Caption = "09:45 PM"},
                new Combobox{ Value = "10:00 PM", Caption = "10:00 PM"},
                new Combobox{ Value = "10:15 PM", Caption = "10:15 PM"},
                new Combobox{ Value = "10:30 PM", Caption = "10:30 PM"},
                new Combobox{ Value = "10:45 PM", Caption = "10:45 PM"},
                new Combobox{ Value = "11:00 PM", Caption = "11:00 PM"},
                new Combobox{ Value = "11:15 PM", Caption = "11:15 PM"},
                new Combobox{ Value = "11:30 PM", Caption = "11:30 PM"},
                new Combobox{ Value = "11:45 PM", Caption = "11:45 PM"}
            };
        }

        private List<Combobox> GetComboboxValuesForRunModeField(string sql)
        {
            // Filled by the row callback below. When the SQL is blank the empty list is returned
            // without touching the repository.
            var comboboxValues = new List<Combobox>();
            // No SQL means no values, and no query is run.
            if (string.IsNullOrWhiteSpace(sql))
            {
                return comboboxValues;
            }

            // Runs the field's SQL as given and turns each non-empty row into one entry.
            _customSqlRepository.RunSqlAndDoActionForRows(sql, (row, columns) =>
            {
                if (ReferenceEquals(row, null) || !row.Any()) return;

                // Column 0 is the stored value and column 1 the caption, so the query must return
                // at least two columns.
                var value = row.Values.ElementAt(0).ToString();
                var caption = row.Values.ElementAt(1).ToString();
                comboboxValues.Add(new Combobox { Value = value, Caption = caption });

            }, null);

            // Rows stay in query order, and no blank entry is added even when the field is
            // optional.
            return comboboxValues;
        }

        /// <summary>
        /// E-mail alert fields: only entitycode has values. Every other name gets an empty list.
        /// </summary>
        private IEnumerable<Combobox> GetComboboxValuesForEmailAlertsEntityFields(Metadata metadata)
        {
            var fieldName = metadata?.Name;
            if (fieldName == null)
            {
                return new List<Combobox>();
            }

            // Field names are matched after ToLower, so any casing of "EntityCode" reaches the
            // case below.
            switch (fieldName.ToLower())
            {
                case "entitycode":
                    // The entity choices for e-mail alerts come straight from the field's lookup
                    // SQL.
                    return _customFieldManager.GetLookUpValues(metadata.DropDownSQL);

                default:
                    return new List<Combobox>();
            }
        }

        /// <summary>
        /// Person fields: only the time zone code has values. Every other name gets an empty list.
        /// </summary>
        private IEnumerable<Combobox> GetComboboxValuesForPersonEntityFields(Metadata metadata)
        {
            var fieldName = metadata?.Name;
            if (fieldName == null)
            {
                return new List<Combobox>();
            }

            switch (fieldName.ToLower())
            {
                case "timezonecode":
                    {
                        // ToList runs the time zone read once, so the Any check and the projection
                        // below both use the same rows.
                        var timezoneValidations = _validationManager.GetTimeZoneValidations().ToList();
                        // An empty time zone table returns an empty list rather than the empty
                        // projection.
                        if (!timezoneValidations.Any())
                        {
                            return new List<Combobox>();
                        }
                        // The time zone Code is used as both Value and Caption, in the order the
                        // validation manager returns it, with no blank entry.
                        return timezoneValidations.Select(x => new Combobox { Value = x.Code, Caption = x.Code });
                    }

                default:
                    return new List<Combobox>();
            }
        }

        #endregion

        #endregion
    }
}
