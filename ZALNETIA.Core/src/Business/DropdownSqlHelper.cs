/*
 * Builds SQL text for the dropdown list of a custom field. GetDropDownSql chooses by field type:
 * lookups get a query on Validations, field lookups resolve a base grid's metadata record and
 * build a SELECT over its quick form's table, and SQL lookups return the caller's text unchanged;
 * any other type clears its lookups instead. Placeholders such as &ProjId, &DeptId, &AppCode and
 * &ListTypeCode are left unreplaced in the returned text. Column checks run sp_columns through the
 * custom SQL repository, one query per check. GetBaseGrid separately finds the metadata record for
 * a screen and field.
 */
using System;
using System.Linq;
using ZALNETIA.Common.Constants;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Business
{
    public class DropdownSqlHelper : IDropdownSqlHelper
    { 
        private readonly IValidationManager _validationManager;
        private readonly IMetadataRepository _metadataRepository;
        private readonly IQuickFormRepository _quickFormRepository;
        private readonly ICustomSQLRepository _customSqlRepository;
        private readonly IMetadataManager _metadataManager;
        
        public DropdownSqlHelper(IValidationManager validationManager, IMetadataRepository metadataRepository, IQuickFormRepository quickFormRepository, ICustomSQLRepository customSqlRepository, IMetadataManager metadataManager)
        {
            _validationManager = validationManager;
            _metadataRepository = metadataRepository;
            _quickFormRepository = quickFormRepository;
            _customSqlRepository = customSqlRepository;
            _metadataManager = metadataManager;
        }
 
        /// <summary>
        /// Types outside the listed cases return an empty string after cleaning up lookups under
        /// the key "EntityCode-CustomN", built from the original entity code; for example, entity
        /// "Risks" with number 7 gives "Risks-Custom7".
        /// </summary>
        public string GetDropDownSql(CustomField entity, int projId, string customSql)
        {
            var dropDownCaption = string.Empty;
            // Persons fields are resolved under the Tasks entity code. The comparison ignores
            // case.
            var gridsEntityCode = string.Equals(entity.EntityCode, EntityCode.Persons.ToString(), StringComparison.CurrentCultureIgnoreCase) ? EntityCode.Tasks.ToString() : entity.EntityCode;
            switch (entity.FieldType)
            {
                case "Look Up":
                case "Multiselect":
                    dropDownCaption = GetLookupDropdownSql(gridsEntityCode, entity.LookupName);
                    break;
                case "Field Look Up":
                    var colName = string.Format("Custom{0}", entity.Number);
                    // Only the shared row (UserId 0) for column CustomN in this project is used.
                    // If no row exists, the grid id is null and the result is empty.
                    var fieldLookUp = _metadataRepository.GetCollection(x => x.EntityCode == gridsEntityCode && x.ProjectId == projId && x.Name == colName && x.UserId == 0).FirstOrDefault();
                    var baseGridId = fieldLookUp != null ? fieldLookUp.BasedOnGridId : null;
                    dropDownCaption = CreateDropDownSqlForBaseGrid(baseGridId);
                    break;
                case "SQL Look Up":
                case "SQL Look Up Sub":
                    dropDownCaption = customSql;
                    break;
                default:
                    _validationManager.CleanupLookups(entity.GroupId, string.Format("{0}-Custom{1}",entity.EntityCode, entity.Number));
                    break;
            }

            return dropDownCaption;
        }

        public string GetLookupDropdownSql(string entityCode, string lookupName)
        {
            // Single quotes are doubled so the name can sit inside a SQL string literal. A null
            // name becomes an empty one.
            var safeLookupName = (lookupName ?? string.Empty).Replace("'", "''");
            // For Tasks and Patches, the ProjId column is compared with &DeptId; every other
            // entity compares it with &ProjId.
            if (string.Equals(entityCode, EntityCode.Tasks.ToString(), StringComparison.CurrentCultureIgnoreCase) || string.Equals(entityCode, EntityCode.Patches.ToString(), StringComparison.CurrentCultureIgnoreCase))
            {
                return string.Format("SELECT Code FROM Validations where ValidationType = '{0}' and ProjId = &DeptId and AppCode = &AppCode ORDER By SortOrder, Code", safeLookupName);
            }

            return string.Format("SELECT Code FROM Validations where ValidationType = '{0}' and ProjId = &ProjId and AppCode = &AppCode ORDER By SortOrder, Code", safeLookupName);
        }

        /// <summary>
        /// Returns an empty string when the id is null or not positive, when the grid is not found,
        /// or when no quick form has a FormName equal to the grid's entity code. Otherwise it
        /// returns "SELECT pk AS id, col FROM table" with any conditions added, ordered by col.
        /// </summary>
        public string CreateDropDownSqlForBaseGrid(int? baseGridId)
        {
            var result = string.Empty;
            if (baseGridId == null || baseGridId <= 0)
            {
                return result;
            }

            var baseGrid = _metadataRepository.Get(baseGridId.Value);

            if (baseGrid == null)
            {
                return result;
            }

            // find the base quickform from the grid entity code
            var baseQuickForm = _quickFormRepository.GetCollection(x => x.FormName == baseGrid.EntityCode).FirstOrDefault();

            if (baseQuickForm == null)
            {
                return result;
            }

            var tableName = baseQuickForm.TableName;
            var colName = baseGrid.Name;


            // When the grid name is not a real column, a positional name is used instead: ColNbr 1
            // to 35 gives FieldN (12 gives Field12), other values up to 125 give CustomN (40 gives
            // Custom40), and values above 125 keep the grid name.
            if (!ColumnExists(tableName, colName))
            {
                if (baseGrid.ColNbr > 0 && baseGrid.ColNbr <= 35)
                {
                    colName = string.Format("Field{0}", baseGrid.ColNbr);
                }
                else if (baseGrid.ColNbr <= 125)
                {
                    colName = string.Format("Custom{0}", baseGrid.ColNbr);
                }
            }

            // The trailing "WHERE " also serves as a marker: the checks below test for it to see
            // whether any condition has been added yet.
            result = string.Format("SELECT {0} AS id, {1} FROM {2} WHERE ", baseQuickForm.PKName, colName, tableName);
            if (tableName == "Tasks" || tableName == "View_Tasks")
            {
                // Ensure the correct list is shown for the Projects grid
                result += " TaskTypeCode = 'ProjectTasks' ";
            }

            // Persons and TestHosts quick forms are limited to the current department.
            if (baseQuickForm.EntityCode == "Persons" || baseQuickForm.EntityCode == "TestHosts")
            {
                result += " DeptId = &DeptId";
            }

            if (ColumnExists(tableName, "ProjId"))
            {
                // AND is added only when a condition already follows WHERE.
                if (!result.EndsWith("WHERE "))
                {
                    result += " AND ";
                }

                // FileExchanges also accept rows with ProjId 0, and are further limited to the
                // department.
                if (baseQuickForm.EntityCode == "FileExchanges")
                {
                    result += " ProjId in (0, &ProjId) AND DeptId = &DeptId";
                }
                else
                {
                    result += " ProjId = &ProjId";
                }
            }

            if (ColumnExists(tableName, "ListTypeCode"))
            {
                if (!result.EndsWith("WHERE "))
                {
                    result += " AND ";
                }

                // The list type placeholder is quoted as a literal. Rows grouped by project must
                // belong to the current project.
                result += " ListTypeCode = '&ListTypeCode' AND (GroupType <> 'ProjId' OR GroupId = &ProjId)";
            }

            // If no condition was added, the dangling WHERE is removed, giving for example "SELECT
            // Id AS id, Name FROM T ORDER BY Name".
            if (result.EndsWith("WHERE "))
            {
                result = result.Substring(0, result.Length - "WHERE ".Length);
            }

            result += string.Format(" ORDER BY {0}", colName);
            return result;
        }

        /// <summary>
        /// Maps the screen name to an entity code. An Unknown screen is used only if it appears
        /// among the entity screens for the project and department, and is then matched on
        /// ListColName. Projects and Persons use their global field lists, and every other code
        /// uses the project's fields matched on Name. Returns null when nothing matches.
        /// </summary>
        public Metadata GetBaseGrid(string targetScreen, string targetField, int projectId, int deptId)
        {
            var entityCode = targetScreen.ToEntityCode();

            switch (entityCode)
            {
                case EntityCode.Unknown:
                    return _validationManager.GetEntitiesScreens(projectId, deptId)
                        .Any(x => x.Code == targetScreen)
                        ? _metadataManager.GetProjectFieldsForList(projectId, targetScreen).FirstOrDefault(x => x.ListColName == targetField)
                        : null;
                case EntityCode.Projects:
                    return _metadataManager.GetFieldsForProjects().FirstOrDefault(x => x.Name == targetField);
                case EntityCode.Persons:
                    return _metadataManager.GetFieldsForPersons().FirstOrDefault(x => x.Name == targetField);
                default:
                    return _metadataManager.GetProjectFields(entityCode, projectId).FirstOrDefault(x => x.Name == targetField);
            }
           
        }

        /// <summary>
        /// Runs sp_columns for the table, with quotes doubled, and scans the rows for a COLUMN_NAME
        /// equal to colName using C# ordinal string equality, which is case-sensitive. Once a match
        /// is found, later rows are ignored.
        /// </summary>
        private bool ColumnExists(string tableName, string colName)
        {
            var sqlUpdateEntity = string.Format("EXEC sp_columns @table_name='{0}'", tableName.Replace("'", "''"));

            bool isExists = false;
            _customSqlRepository.RunSqlAndDoActionForRows(sqlUpdateEntity, (row, columns) =>
                {
                    if (row == null || !row.Any() || isExists)
                    {
                        return;
                    }

                    if (row.ContainsKey("COLUMN_NAME") && (row["COLUMN_NAME"] as string) == colName)
                    {
                        isExists = true;
                    }
                }
           );

            return isExists;
        }
    }
}
