/*
 * Manages the Validation rows behind field choice lists, lookup definitions, time zones, screen
 * configuration and functional-area assignees, on top of a base manager whose GetCollection, Add,
 * Update and Remove it calls. GetValidationType turns an entity and field name into the
 * ValidationType under which values are stored. Choice lists are read or rewritten per project, or
 * per department for the Dept and Customers entities. Department-wide operations first collect
 * every project of the owning department, then make sure each has the lookup definition before
 * writing value rows for each project. Rewrites compare the incoming values with the stored rows
 * to find deletions, additions and sort order changes, and CleanupLookups audits each deletion by
 * pointing the request context at the removed row for the duration of the write.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Security;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using System.Reflection;
using ServiceStack.Logging;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager
{
    /// <summary>
    /// Reads and writes lookup definitions and their values, all stored as Validation rows. A
    /// lookup definition is a row with ValidationType "Lookups" whose Code names the lookup, and
    /// each value is a row whose ValidationType equals that name.
    /// </summary>
    public class ValidationManager : ManagerDecoratorBase<Common.Domain.Validation, int>, IValidationManager
    {
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly IValidationRepository _validationRepository;
        private readonly IListManagerRepository _listManagerRepository;
        /// <summary>
        /// Request context read for ListTypeCode and UserId; WriteAudit also overwrites its
        /// EntityCode and FKId for the span of one audit write and then puts them back.
        /// </summary>
        private readonly ILorbevelRequestContext _context;
        private readonly IAuditNewManager _auditManager;
        private readonly ISecurityProvider _securityProvider;
        private readonly IProjectRepository _projectRepository;
        private readonly IMetadataRepository _metadataRepository;
        private readonly IPersonRepository _personRepository;

        /// <summary>
        /// Only baseManager goes to the decorator base; the other dependencies are stored for
        /// direct repository queries, settings, security checks and auditing.
        /// </summary>
        public ValidationManager
        (
            IManagerContract<Common.Domain.Validation, int> baseManager,
            IGlobalSettingsProvider globalSettingsProvider,
            IValidationRepository validationRepository,
            IListManagerRepository listManagerRepository,
            ILorbevelRequestContext context,
            IAuditNewManager auditManager,
            ISecurityProvider securityProvider,
            IProjectRepository projectRepository,
            IMetadataRepository metadataRepository,
            IPersonRepository personRepository
        ) : base(baseManager)
        {
            _globalSettingsProvider = globalSettingsProvider;
            _validationRepository = validationRepository;
            _listManagerRepository = listManagerRepository;
            _context = context;
            _auditManager = auditManager;
            _securityProvider = securityProvider;
            _projectRepository = projectRepository;
            _metadataRepository = metadataRepository;
            _personRepository = personRepository;
        }

        /// <summary>
        /// Returning null means this class contributes no filter expression of its own to the base
        /// manager's queries.
        /// </summary>
        protected override System.Linq.Expressions.Expression<Func<Common.Domain.Validation, bool>> Filter { get { return null; } }

        public IEnumerable<Common.Domain.Validation> GetTimeZoneValidations()
        {
            // Time zones are shared rows with AppCode "ALL" and ProjectId 0, so the current app
            // and project play no part; they are returned in SortOrder order.
            return GetCollection(v => v.ValidationType == "TimeZone" && v.AppCode == "ALL" && v.ProjectId == 0).OrderBy(v => v.SortOrder);
        }

        /// <summary>
        /// Reads the value codes for one field of one project straight from the repository, scoped
        /// to the configured AppCode. It uses the same GetValidationType mapping as AddFieldValue
        /// and RemoveFieldValue, so all three address the same rows.
        /// </summary>
        public IEnumerable<string> GetFieldValues(int projId, EntityCode entityCode, string fieldName)
        {
            var appCode = _globalSettingsProvider.AppCode;
            var validationType = GetValidationType(entityCode, fieldName);

            return _validationRepository.GetCollection(x => x.AppCode == appCode && x.ProjectId == projId && x.ValidationType == validationType)
                .Select(x => x.Code);
        }

        public void AddFieldValue(int projId, EntityCode entityCode, string fieldName, string value)
        {
            // Code and Description both take the raw value, so the stored caption equals the code;
            // the row starts active and standard, with UpdateUserId 0.
            var entity = new Common.Domain.Validation
            {
                AppCode = _globalSettingsProvider.AppCode,
                ProjectId = projId,
                ValidationType = GetValidationType(entityCode, fieldName),
                Code = value,
                Description = value,
                IsActive = true,
                UpdateUserId = 0,
                DateCreated = DateTime.Now,
                DateUpdated = DateTime.Now,
                IsNonStandard = false
            };

            _validationRepository.Add(entity);
        }

        public void RemoveFieldValue(int projId, EntityCode entityCode, string fieldName, string value)
        {
            var appCode = _globalSettingsProvider.AppCode;
            var validationType = GetValidationType(entityCode, fieldName);

            // Only the first row with exactly this code is removed; when no row matches, the call
            // does nothing.
            var lookupId = _validationRepository.GetCollection(x => x.AppCode == appCode && x.ProjectId == projId && x.ValidationType == validationType && x.Code == value)
                .FirstOrDefault();
            if (lookupId == null) return;

            _validationRepository.Remove(lookupId.Id);
        }

        /// <summary>
        /// Fills in defaults before delegating: an empty AppCode takes the configured one, and a
        /// null Description becomes an empty string. Single-entity Add calls elsewhere in this
        /// class resolve to this override, so they get the same defaults.
        /// </summary>
        public override Common.Domain.Validation Add(Common.Domain.Validation entity)
        {
            if (string.IsNullOrEmpty(entity.AppCode))
            {
                entity.AppCode = _globalSettingsProvider.AppCode;
            }

            if (entity.Description == null)
            {
                entity.Description = "";
            }

            return base.Add(entity);
        }

        /// <summary>
        /// Maps an entity and field name to a ValidationType. Custom fields keep the entity name
        /// and field name joined by a hyphen, a few named fields have fixed types, and Properties
        /// has none and yields an empty string. Any other field becomes the entity name without a
        /// trailing s, followed by the field name without a trailing Code.
        /// </summary>
        public string GetValidationType(EntityCode entityCode, string fieldName)
        {
            // Lower-casing is used only for the comparisons; every returned string built from
            // fieldName keeps its original casing.
            var workingFieldName = fieldName.ToLower();

            // Any field whose lowered name starts with "custom" takes this branch. For example,
            // TestCases with "Custom3" gives "TestCases-Custom3", which keeps the plural entity
            // name.
            if (workingFieldName.StartsWith("custom"))
            {
                // Entity names longer than 21 characters are cut to their first 21, so the part
                // before the hyphen never exceeds 21 characters.
                if (entityCode.ToString().Length > 21)
                {
                    var processedEntityCode = entityCode.ToString().Substring(0, 21);

                    return $"{processedEntityCode}-{fieldName}";
                }

                return $"{entityCode}-{fieldName}";
            }

            switch (entityCode)
            {
                case EntityCode.Projs:
                    switch (workingFieldName)
                    {
                        case "functionalareacode":
                            return "FunctionalArea";

                        case "softwareversioncode":
                            return "SoftwareVersion";
                    }
                    // These breaks fall through to the generic naming below, so any other Projs
                    // field becomes "Proj" followed by the field name.
                    break;

                case EntityCode.Contacts:
                    if (workingFieldName == "contacttype")
                    {
                        return "ContactType";
                    }
                    break;

                case EntityCode.FunctionalSpecs:
                    switch (workingFieldName)
                    {
                        case "grouping":
                            return "FunctionalSpecGroup";
                        case "subgrouping":
                            return "FunctionalSpecSGroup";
                    }
                    break;

                case EntityCode.TestCases:
                    switch (workingFieldName)
                    {
                        case "testpriority":
                            return "TestPriority";
                        case "teststatuscode":
                            return "TestStatus";
                        case "testtype":
                            return "TestTestType";
                    }
                    break;

                // Properties fields have no ValidationType; callers receive an empty string rather
                // than a generated name.
                case EntityCode.Properties: return string.Empty;
            }

            // Only one trailing s is stripped, and the check is case-sensitive: TestCases becomes
            // TestCase, while Dept stays Dept.
            var entityCodePartPlural = entityCode.ToString().EndsWith("s") ? entityCode.ToString().Substring(0, entityCode.ToString().Length - 1) : entityCode.ToString();
            // ClassPeriods and FsTasks share the value sets named Task and ProjPlan instead of
            // using names derived from their own entity codes.
            if (entityCode == EntityCode.ClassPeriods)
            {
                entityCodePartPlural = "Task";
            }

            if (entityCode == EntityCode.FsTasks)
            {
                entityCodePartPlural = "ProjPlan";
            }

            // The Code suffix check is case-sensitive on the original field name. TestCases with
            // "SeverityCode" gives "TestCase" plus "Severity", that is "TestCaseSeverity"; with
            // "severitycode" the suffix stays and the result is "TestCaseseveritycode".
            var fieldNamePart = fieldName.EndsWith("Code") ? fieldName.Substring(0, fieldName.Length - 4) : fieldName;
            var validationType = $"{entityCodePartPlural}{fieldNamePart}";

            return validationType;
        }

        /// <summary>
        /// Builds one ChoiceList per lookup defined for the entity. The stored procedure returns
        /// the lookup definitions, then the value rows of all of them are fetched in a single query
        /// and grouped in memory by ValidationType.
        /// </summary>
        public IEnumerable<ChoiceList> GetChoiceLists(EntityCode entityCode, int projId, int deptId)
        {
            var choiceLists = new List<ChoiceList>();

            string entityCodeDescription = entityCode.ToString();
            //list type codes as lookup names there are no stored alongside defined lookups
            //they are added dynamically via GetValuesByLookupNames()
            if (entityCode == EntityCode.Lists)
            {
                if (string.IsNullOrWhiteSpace(_context.ListTypeCode))
                    throw new ArgumentException("ListTypeCode is missing in the request context.");
                // For lists the entity key becomes, for example, "Lists-ABC" when ListTypeCode is
                // "ABC", so only lookups of that list type are fetched.
                entityCodeDescription = $"{EntityCode.Lists}-{_context.ListTypeCode}";
            }

            var modelLookups = _validationRepository.SpGetLookUpsByEntity(_globalSettingsProvider.AppCode, projId, entityCodeDescription).ToList();

            // Distinct removes repeated lookup codes, so each code appears once in the value query
            // below.
            var lookups = modelLookups.Select(x => x.Code).Distinct().ToArray();

            // Dept and Customers values are stored with the department id in ProjectId; every
            // other entity keys its values by project id.
            var validationsGroupId = entityCode == EntityCode.Dept || entityCode == EntityCode.Customers ? deptId : projId;

            var validations = GetCollection(x => lookups.Contains(x.ValidationType) && x.ProjectId == validationsGroupId).ToList();

            // The loop runs over modelLookups, not over the distinct codes, so a code the
            // procedure returns twice yields two ChoiceLists with the same values.
            foreach (var lookup in modelLookups)
            {
                //extract groups of values
                var values = validations.Where(x => x.ValidationType == lookup.Code).ToList();

                //extract Name part from description, e.g.
                //Description = Execution Type(Types assigned to Test cases)-Execution
                //and for each value inside group use Code
                var nameParts = (lookup.Description?.Split(new[] { "-" }, StringSplitOptions.RemoveEmptyEntries) ?? new string[0]).Skip(1).Select(s => s.Trim());
                // Worked case from the comment above: splitting on "-" gives "Execution Type(Types
                // assigned to Test cases)" and "Execution", and skipping the first leaves
                // "Execution". Any further parts are joined back with "-".
                var name = string.Join("-", nameParts);

                // A description with no hyphen, or a null one, leaves name empty, so the trimmed
                // lookup code becomes the caption.
                if (string.IsNullOrEmpty(name))
                {
                    name = lookup.Code.Trim();
                }

                // Sort is true when every value has SortOrder 0, which includes a lookup with no
                // values. Values are ordered by SortOrder and then Description, so when every
                // order is 0 they come out in Description order.
                var choiceList = new ChoiceList
                {
                    Name = lookup.Code,
                    Caption = name,
                    Sort = values.All(x => x.SortOrder == 0),
                    Values = values.OrderBy(x => x.SortOrder).ThenBy(x => x.Description).Select(x => x.Code).ToArray()
                };

                choiceLists.Add(choiceList);
            }

            return choiceLists;
        }

        /// <summary>
        /// projectId1 is used only to find its department; the same choice lists are then applied
        /// to every project of that department, each with its own lookup query. For Dept and
        /// Customers the rows are keyed by deptId, so each pass rewrites the same rows.
        /// </summary>
        public void UpdateChoiceListsForAllProjects(EntityCode entityCode, int projectId1, int deptId, List<ChoiceList> choiceLists)
        {
            var projectIds = GetAllProjectsByProjectDept(projectId1);
            foreach (var projectId in projectIds)
            {
                UpdateChoiceLists(entityCode, projectId, deptId, choiceLists);
            }
        }

        /// <summary>
        /// Brings stored values in line with each incoming ChoiceList: missing values are added,
        /// stored values that were not sent are removed, and sort positions are rewritten. All
        /// changes are collected first and applied as three batches at the end.
        /// </summary>
        public void UpdateChoiceLists(EntityCode entityCode, int projectId, int deptId, List<ChoiceList> choiceLists)
        {
            // Null or empty input changes nothing, so stored values are kept rather than cleared.
            if (choiceLists == null || !choiceLists.Any()) return;

            string entityCodeDescription = entityCode.ToString();
            if (entityCode == EntityCode.Lists)
            {
                if (string.IsNullOrWhiteSpace(_context.ListTypeCode))
                    throw new ArgumentException("ListTypeCode is missing in the request context.");
                entityCodeDescription = $"{EntityCode.Lists}-{_context.ListTypeCode}";
            }

            var modelLookups = _validationRepository.SpGetLookUpsByEntity(_globalSettingsProvider.AppCode, projectId, entityCodeDescription).ToList();

            // Stored rows are loaded only for lookups defined for this entity. A ChoiceList whose
            // Name matches no such lookup has no related rows, so all its values are inserted as
            // new rows under that Name.
            var lookupsToUpdate = modelLookups.Where(x => choiceLists.Select(c => c.Name).Contains(x.Code)).Select(x => x.Code).ToArray();

            var validationsGroupId = entityCode == EntityCode.Dept || entityCode == EntityCode.Customers ? deptId : projectId;

            var validations = GetCollection(x => lookupsToUpdate.Contains(x.ValidationType) && x.ProjectId == validationsGroupId).ToList();

            var validationsToDelete = new List<Common.Domain.Validation>();
            var validationsToAdd = new List<Common.Domain.Validation>();
            var validationsToUpdate = new List<Common.Domain.Validation>();

            foreach (var choiceList in choiceLists)
            {
                //handle duplicated choices for same lookup
                var choiceListValues = choiceList.Values?.Select(x => x.Replace("'", string.Empty)).Where(x=>!String.IsNullOrWhiteSpace(x)).Distinct(new StringIgnoreCaseComparer()).ToArray() ?? new string[0];

                //sort values alphabetically if sort flag is on for lookup
                if (choiceList.Sort)
                {
                    // OrderBy here uses the default culture-aware string comparison.
                    choiceListValues = choiceListValues.OrderBy(x => x).ToArray();
                }

                var relatedValidations = validations.Where(x => x.ValidationType == choiceList.Name).ToList();

                // Positions start at 1 for an unsorted list; a sorted list stores 0 on every row
                // and relies on ordering by Description when read.
                var sortOrder = 0;

                foreach (var value in choiceListValues)
                {
                    sortOrder++;

                    // Matching is case-sensitive, so a value whose casing changed is inserted as a
                    // new row and the old spelling is removed below.
                    var validation = relatedValidations.FirstOrDefault(x => x.Code == value);

                    if (validation == null)
                    {
                        //add
                        validationsToAdd.Add(new Common.Domain.Validation
                        {
                            AppCode = _globalSettingsProvider.AppCode,
                            ProjectId = validationsGroupId,
                            ValidationType = choiceList.Name,
                            Code = value,
                            Description = value,
                            SortOrder = choiceList.Sort ? 0 : sortOrder,
                            IsActive = true,
                            UpdateUserId = _context.UserId,
                            DateCreated = DateTime.Now,
                            DateUpdated = DateTime.Now
                        });
                    }
                    else
                    {
                        if (choiceList.Sort)
                        {
                            // Only rows not already at 0 are written, so sending the same sorted
                            // list again produces no updates.
                            if (validation.SortOrder > 0)
                            {
                                validation.SortOrder = 0;
                                validation.DateUpdated = DateTime.Now;
                                validation.UpdateUserId = _context.UserId;
                                validationsToUpdate.Add(validation);
                            }
                        }
                        else
                        {
                            // A row already at its position is skipped, so UpdateUserId and
                            // DateUpdated change only for rows that moved.
                            if (validation.SortOrder == sortOrder)
                            {
                                continue;
                            }

                            validation.SortOrder = sortOrder;
                            validation.DateUpdated = DateTime.Now;
                            validation.UpdateUserId = _context.UserId;
                            validationsToUpdate.Add(validation);
                        }
                    }
                }

                // remove not presented values
                var validationsToRemove = relatedValidations.Where(x => !choiceListValues.Contains(x.Code)).ToList();

                if (validationsToRemove.Any())
                {
                    validationsToDelete.AddRange(validationsToRemove);
                }
            }

            // Deletes run before inserts, so a row removed because its spelling changed is gone
            // before its replacement is added; position changes are written last.
            if (validationsToDelete.Any())
            {
                Remove(validationsToDelete.Select(x => x.Id));
            }

            if (validationsToAdd.Any())
            {
                Add(validationsToAdd);
            }

            if (validationsToUpdate.Any())
            {
                Update(validationsToUpdate);
            }
        }

        /// <summary>
        /// Returns the values of explicitly named lookups. Only names with at least one stored row
        /// produce a ChoiceList, Caption is left unset, and the grouping runs when the result is
        /// enumerated.
        /// </summary>
        public IEnumerable<ChoiceList> GetValuesByLookupNames(int projId, string[] lookupNames)
        {
            if (lookupNames == null || !lookupNames.Any()) return new List<ChoiceList>();

            var appCode = _globalSettingsProvider.AppCode;

            return _validationRepository.GetCollection(x => x.AppCode == appCode && x.ProjectId == projId && lookupNames.Contains(x.ValidationType))
                .GroupBy(x => x.ValidationType)
                .Select(x => new ChoiceList
                {
                    Name = x.Key,
                    Sort = x.All(c => c.SortOrder == 0),
                    Values = x.OrderBy(c => c.SortOrder).ThenBy(c => c.Description).Select(c => c.Code).ToArray()
                });
        }

        /// <summary>
        /// Loads QFConfig rows that are shared across projects (ProjectId 0) or belong to this
        /// project. Rows are kept when they have no department or their Grouping1 is "DeptId=" plus
        /// deptId, for example "DeptId=7".
        /// </summary>
        public IEnumerable<Common.Domain.Validation> GetEntitiesScreens(int projId, int deptId)
        {
            var appCode = _globalSettingsProvider.AppCode;

            var projIds = new[] { 0, projId };
            // ToList materialises the query so the read-access checks run in memory, one row at a
            // time. A row is kept when its Code passes either the entity read check or the list
            // read check.
            return GetCollection(x => x.ValidationType == "QFConfig" && x.AppCode == appCode && projIds.Contains(x.ProjectId) && (x.Grouping1 == null || x.Grouping1 == $"DeptId={deptId}")).ToList()
                .Where(x => _securityProvider.HasAccess(EntityCodeUtilities.ToEntityCode(x.Code), AccessType.Read) || _securityProvider.HasAccessForLists(x.Code, AccessType.Read));
        }

        public IEnumerable<FieldForBasedChoice> SpGetFieldsListForBasedChoice(int projId, string formName)
        {
            return _validationRepository.SpGetFieldsListForBasedChoice(projId, formName);
        }

        public IEnumerable<Common.Domain.Validation> GetListBehaviors()
        {
            return GetCollection(x => x.ValidationType == "Behavior");
        }

        public IEnumerable<Common.Domain.Validation> GetListDataSeparatedBy()
        {
            // Shared rows (AppCode "ALL", ProjectId 0) are read through the no-lock query variant
            // and ordered by SortOrder, then Code.
            var deptBehaviors = GetCollectionNoLock(x =>
                    x.ValidationType == "ListDataSeparatedBy"
                    && x.ProjectId == 0
                    && x.AppCode == "ALL")
                .OrderBy(x => x.SortOrder).ThenBy(x => x.Code);

            return deptBehaviors;
        }

        /// <summary>
        /// Finds the list's status column in metadata and turns its column number into a lookup
        /// name. Only metadata with UserId 0 whose Caption starts with "Status" counts. When
        /// several match, the one with the smallest Name is taken; when none matches, null is
        /// returned.
        /// </summary>
        public string GetStatusCodeValidationCodeForList(int projectId, string listTypeCode)
        {
            var statusCaption = _metadataRepository.GetCollection(x => x.ProjectId == projectId
                && x.EntityCode == listTypeCode
                && x.UserId == 0
                && x.Caption.StartsWith("Status"),
                paging: new PagingParams { Limit = 1 },
                sorting: new[] { new SortingParams<Common.Domain.Metadata> { Key = x => x.Name, Ascending = true } }).FirstOrDefault();
            if (statusCaption == null)
            {
                return null;
            }

            // The lookup name is derived from the list type and the column number alone, not from
            // the caption text.
            var codeName = ListCustomFieldHelper.GetLookupName(listTypeCode, statusCaption.ColNbr);
            return codeName;
        }

        public IEnumerable<FunctionalAreaAssignee> GetFunctionalAreaAssignees(int projectId)
        {
            // Assignees are built from the project's FunctionalArea rows, one entry per row, in
            // SortOrder and then Code order.
            var functionalAreas = GetFunctionalAreaValidations(projectId);
            var assignees = GetFunctionalAreaAssignees(functionalAreas);
            return assignees;
        }

        /// <summary>
        /// Grouping1 of each FunctionalArea row holds the assigned person's id as text. Each
        /// incoming entry is matched by area code, and entries naming an unknown area are ignored.
        /// A UserId of 0 or less clears the assignment to null.
        /// </summary>
        public IEnumerable<FunctionalAreaAssignee> UpdateFunctionalAreaAssignees(int projectId, int updateUserId, List<FunctionalAreaAssignee> functionalAreas)
        {
            var functionalAreaValidations = GetFunctionalAreaValidations(projectId);

            if (functionalAreas == null || !functionalAreas.Any())
            {
                return GetFunctionalAreaAssignees(functionalAreaValidations);
            }

            foreach (var functionalArea in functionalAreas)
            {
                var validation = functionalAreaValidations.FirstOrDefault(x => x.Code == functionalArea.FunctionalArea);
                if (validation != null && validation.Grouping1 != functionalArea.UserId.ToString())
                {
                    validation.Grouping1 = functionalArea.UserId > 0 ? functionalArea.UserId.ToString() : null;
                    validation.DateUpdated = DateTime.Now;
                    validation.UpdateUserId = updateUserId;
                    // Each changed row is saved on its own. The final read reuses the same
                    // in-memory rows, so the result reflects these edits without another
                    // FunctionalArea query.
                    Update(validation);
                }
            }

            return GetFunctionalAreaAssignees(functionalAreaValidations);
        }

        public IEnumerable<Common.Domain.Validation> SpGetLookUpsByEntity(string appCode, int projectId, string entityCode)
        {
            return _validationRepository.SpGetLookUpsByEntity(appCode, projectId, entityCode);
        }

        #region Don't automate

        private List<Common.Domain.Validation> GetFunctionalAreaValidations(int projectId)
        {
            var appCode = _globalSettingsProvider.AppCode;

            var validations = GetCollection(x => x.ValidationType == "FunctionalArea" && x.ProjectId == projectId && x.AppCode == appCode)
                .OrderBy(x => x.SortOrder).ThenBy(x => x.Code)
                .ToList();

            return validations;
        }

        private List<FunctionalAreaAssignee> GetFunctionalAreaAssignees(List<Common.Domain.Validation> validations)
        {
            // Grouping1 values that are not integers, or are 0 or less, are skipped, so all valid
            // assignees are fetched in a single person query.
            var assigneeUsersIds = validations.Select(x => int.TryParse(x.Grouping1, out var humanResourceId) ? humanResourceId : 0).Where(x => x > 0).ToArray();

            var assignees = _personRepository.GetCollection(x => assigneeUsersIds.Contains(x.Id)).ToList();

            var functionalAreaAssignees = new List<FunctionalAreaAssignee>();

            foreach (var validation in validations)
            {
                // Matching compares the id text with Grouping1 exactly, so a stored "012" parses
                // to 12 but still finds no person and leaves the area unassigned.
                var assignee = assignees.FirstOrDefault(x => x.Id.ToString() == validation.Grouping1);

                // A missing person yields an empty UserName and UserId 0; otherwise the name reads
                // "Last, First".
                var userName = assignee == null ? string.Empty : $"{assignee.LastName}, {assignee.FirstName}";

                var functionalAreaAssignee = new FunctionalAreaAssignee
                {
                    FunctionalArea = validation.Code,
                    UserId = assignee?.Id ?? 0,
                    UserName = userName
                };

                functionalAreaAssignees.Add(functionalAreaAssignee);
            }

            return functionalAreaAssignees;
        }

        #endregion

        /// <summary>
        /// Removes every value row of the lookup for the project, then its "Lookups" definition
        /// row, auditing each deletion.
        /// </summary>
        public void CleanupLookups(int projId, string validationType)
        {
            DeleteAllListItems(projId, validationType);
            DeleteLookupItem(projId, validationType);
        }

        /// <summary>
        /// Adds Lookup for the current project and ALL other projects of the same department.
        /// 
        /// There is no uniqueness validation for Lookup name, all projects of the same department have the same Lookups.
        /// "Prod Module" can be added to every project of the department and the Lookup name can be changed for every project as well.
        /// When "Prod Module" from the example above is converted into a dropdown a lookup values set is created.
        /// 
        /// Problem:
        /// Validations table has a uniqueness constraint on ProjectId + AppCode + ValidationType + Code.
        /// There is no way to assign same set of values to the lookups with the same code associated with different projects.
        /// As workaround validation records are created for every project of the department, every validation record represents a single Lookup value,
        /// all 'cloned' validation records have the same validation type, unique project id, same sort order in the same set and unique Code.
        /// </summary>
        public void AddOrUpdateLookUps(string code, int validationProjId, string description, string appCode)
        {
            //Validation list behaviour is assigned to the project (Tasks-Atttmnt for example)
            //List behaviour assigned to the department is associated with department using DeptCustomer's customerId as WebProjId.

            //lookups are tied to the projects
            //production modules are tied to the department

            AddOrUpdateLookUpsForAllProjects(code, new[] { validationProjId }, description, appCode);
        }

        /// <summary>
        /// Single-project form of the value rewrite; AddOrUpdateLookUpValuesInternal does the
        /// matching and ordering.
        /// </summary>
        public void AddOrUpdateLookUpValues(string code, int validationProjId, string appCode, List<string> lookUpValues, bool? sortValues)
        {
            AddOrUpdateLookUpValuesInternal(code, new[] { validationProjId }, appCode, lookUpValues, sortValues);
        }

        /// <summary>
        /// Resolves the department of validationProjId and makes sure every project in it has the
        /// lookup definition with this description. It then writes the same value set to each of
        /// those projects.
        /// </summary>
        public void AddOrUpdateLookUpsAndValuesForAllProjects(string code, int validationProjId, string description, string appCode, List<string> lookUpValues, bool? sortValues)
        {
            var projectIds = GetAllProjectsByProjectDept(validationProjId);
            AddOrUpdateLookUpsForAllProjects(code, projectIds, description, appCode);
            AddOrUpdateLookUpValuesInternal(code, projectIds, appCode, lookUpValues, sortValues);
        }

        /// <summary>
        /// Throws when the project does not exist. Otherwise it returns the ids of all projects
        /// with the same DeptId, the given project included, loading only the Id field.
        /// </summary>
        private int[] GetAllProjectsByProjectDept(int validationProjId)
        {
            var project = _projectRepository.Get(validationProjId);
            if (project == null) { throw new Exception($"The entity {EntityCodeUtilities.GetUserFriendlyEntityNameSingular(EntityCode.Dept)} with the ID {validationProjId} was not found."); }
            int projectDeptId = project.DeptId;

            var deptProjectIds = _projectRepository
                .GetCollection(x => x.DeptId == projectDeptId,
                    selectFields: new[] { new FieldParam<Common.Domain.Project>() { Field = x => x.Id } })
                .Select(x => x.Id)
                .ToArray();
            return deptProjectIds;
        }

        private void AddOrUpdateLookUpsForAllProjects(string code, int[] projectsIds, string description, string appCode)
        {
            // Both "Lookups" and "SystemOptions" rows with this code are loaded, along with shared
            // rows with ProjectId 0. Only project-specific rows decide which projects already have
            // a definition.
            var lookUpValidations = GetCollection(x => (x.ValidationType == "Lookups" || x.ValidationType == "SystemOptions") && x.Code == code && x.AppCode == appCode && (x.ProjectId == 0 || projectsIds.Contains(x.ProjectId)))
                .ToList();

            // Example: for projects 5, 6 and 7, with rows stored for 0 and 6, projects 5 and 7 are
            // the ones that receive a new "Lookups" row.
            var projectWithoutLookups = projectsIds.Where(x => !lookUpValidations.Where(v => v.ProjectId > 0).Select(v => v.ProjectId).Contains(x)).ToList();

            if (projectWithoutLookups.Any())
            {
                //Validation list behaviour is assigned to the project (Tasks-Atttmnt for example)
                //Add validation record with validation type Lookups for every project
                //Validation list behaviour assigned to the department is associated with department using DeptCustomer's customerId as WebProjId.

                foreach (var projId in projectWithoutLookups)
                {
                    var lookupValidation = new Common.Domain.Validation()
                    {
                        ValidationType = "Lookups",
                        Code = code,
                        Description = description,
                        AppCode = appCode,
                        ProjectId = projId,
                        UpdateUserId = _context.UserId
                    };

                    // This goes through the Add override, so a null description is stored as an
                    // empty string.
                    Add(lookupValidation);
                }
            }

            var projectsWithLookupValidation = projectsIds.Except(projectWithoutLookups);

            if (projectsWithLookupValidation.Any())
            {
                // The update re-queries only "Lookups" rows, so a project whose existing row is a
                // SystemOptions row gets neither an insert nor a description change.
                var lookUpValidationsToUpdate = GetCollection(x => x.AppCode == appCode && x.ValidationType == "Lookups" && projectsWithLookupValidation.Contains(x.ProjectId) && x.Code == code).ToList();
                foreach (var lookUpValidation in lookUpValidationsToUpdate)
                {
                    lookUpValidation.Description = description;
                    Update(lookUpValidation);
                }
            }
        }

        /// <summary>
        /// Rewrites one lookup's value set in each listed project. Rows for all the projects are
        /// fetched once; then, per project, rows no longer wanted are removed, missing values are
        /// inserted and sort orders are reassigned.
        /// </summary>
        private void AddOrUpdateLookUpValuesInternal(string code, int[] projectsIds, string appCode, List<string> lookUpValues, bool? sortValues)
        {
            var allLookUpValues = GetCollection(x => x.AppCode == appCode && projectsIds.Contains(x.ProjectId) && x.ValidationType == code).ToList();

            foreach (var projectId in projectsIds)
            {
                var lookUpProjectSpecificValues = allLookUpValues.Where(x => x.ProjectId == projectId).ToList();

                if (lookUpProjectSpecificValues.Any())
                {
                    foreach (var lookUpProjectSpecificValue in lookUpProjectSpecificValues)
                    {
                        // Removal checks the incoming list as received, case-sensitively, before
                        // blanks and duplicates are dropped below.
                        if (!lookUpValues.Contains(lookUpProjectSpecificValue.Code))
                        {
                            Remove(lookUpProjectSpecificValue.Id);
                        }
                    }
                }

                // Without an explicit choice, the first project's stored rows decide: all
                // SortOrder 0, or no rows at all, means sorted. Once set, that value holds for the
                // remaining projects.
                if (!sortValues.HasValue)
                {
                    sortValues = lookUpProjectSpecificValues.All(x => x.SortOrder == 0);
                }

                //remove duplicated lookups
                lookUpValues = lookUpValues
                .Where(x => !string.IsNullOrWhiteSpace(x))
                .Distinct(new StringIgnoreCaseComparer())
                .ToList();

                if (sortValues.Value)
                {
                    lookUpValues = lookUpValues.OrderBy(x => x).ToList();
                }

                // i is the 1-based position. For example, an unsorted list "Low", "High" stores
                // Low=1 and High=2; if sorted, both store 0.
                var i = 0;
                foreach (var val in lookUpValues)
                {
                    i++;
                    // Stored codes are matched against the value as given.
                    var validation = lookUpProjectSpecificValues.Find(x => x.Code == val);
                    if (validation == null)
                    {
                        var lookupValidation = new Common.Domain.Validation()
                        {
                            ValidationType = code,
                            Code = val,
                            Description = val,
                            AppCode = appCode,
                            ProjectId = projectId,
                            UpdateUserId = _context.UserId,
                            SortOrder = sortValues.Value ? 0 : i
                        };
                        Add(lookupValidation);
                    }
                    else
                    {
                        // Every matched row is written on each call, whether or not its order
                        // changed.
                        validation.SortOrder = sortValues.Value ? 0 : i;
                        validation.UpdateUserId = _context.UserId;
                        Update(validation);
                    }
                }
            }
        }

        /// <summary>
        /// Produces a lookup description of the form "Caption - field". Known entity codes map to
        /// fixed captions regardless of case, and blank input gives an empty string.
        /// </summary>
        public string BuildLookupDesc(string entityCode, string fieldName)
        {
            if (string.IsNullOrWhiteSpace(entityCode) || string.IsNullOrWhiteSpace(fieldName))
            {
                return "";
            }

            switch (entityCode.ToLower())
            {
                case "testcases":
                    return "Test Cases - " + fieldName;
                case "persons":
                    return "Users - " + fieldName;
                case "functionalspecs":
                    return "Functional Specs - " + fieldName;
                case "bugs":
                    return "Defects - " + fieldName;
                case "properties":
                    return "Properties - " + fieldName;
                case "tasks":
                    return "Tasks - " + fieldName;
                case "fileexchanges":
                    return "Shared Documents - " + fieldName;
                default:
                    if (entityCode.ToLower().StartsWith("lists-"))
                    {
                        // This string prefix is defined by the GetLookupName() function.
                        var listTypeCode = entityCode.Substring("Lists-".Length);
                        var list = _listManagerRepository.GetCollection(x => x.ListTypeCode == listTypeCode).FirstOrDefault();
                        if (list != null)
                        {
                            return $"{list.ListCaption} - {fieldName}";
                        }
                    }
                    // The fallback repeats the entity code as passed, for example "Lists-ABC -
                    // Status" when the list type is unknown.
                    return $"{entityCode} - {fieldName}";
            }
        }


        #region Private Methods

        private void DeleteAllListItems(int projId, string validationType)
        {
            var listItems = GetCollection(x => x.AppCode == _globalSettingsProvider.AppCode && x.ProjectId == projId && x.ValidationType == validationType);
            if (listItems.Any())
            {
                foreach (var item in listItems)
                {
                    // Each row is removed and then audited with its id, type and code.
                    Remove(item.Id);
                    WriteAudit(item.Id, item.ValidationType, item.Code);
                }
            }
        }

        private void DeleteLookupItem(int projId, string validationType)
        {
            // Deletes the definition row whose Code is the lookup name, within the configured
            // AppCode and the given project.
            var lookupItems = GetCollection(x => x.AppCode == _globalSettingsProvider.AppCode && x.ProjectId == projId && x.ValidationType == "Lookups" && x.Code == validationType);
            if (lookupItems.Any())
            {
                foreach (var item in lookupItems)
                {
                    Remove(item.Id);
                    WriteAudit(item.Id, item.ValidationType, item.Code);
                }
            }
        }

        private bool IsSystemOption(string appCode, string validationType)
        {
            if (Count(x => x.AppCode == appCode && x.ValidationType == "SystemOptions" && x.Code == validationType) != 0)
            {
                return true;
            }

            return false;
        }

        private void WriteAudit(int id, string validationType, string code)
        {
            // The context's entity code and foreign key are saved and replaced so the audit is
            // recorded against the removed Validation row. They are then restored so later work in
            // the same request sees the original values.
            var temporaryEntityCode = _context.EntityCode;
            var temporaryFkId = _context.FKId;

            _context.EntityCode = EntityCode.Validations;
            _context.FKId = id;

            _auditManager.Add(new Common.Domain.Audit()
            {
                Title = $"{validationType} - Deleted item",
                OldValue = code,
                NewValue = "N/A"
            });

            _context.EntityCode = temporaryEntityCode;
            _context.FKId = temporaryFkId;
        }


        /// <summary>
        /// Case-insensitive equality used by the Distinct calls above. The hash lower-cases the
        /// string, so "Low" and "LOW" fall into the same bucket.
        /// </summary>
        private class StringIgnoreCaseComparer : IEqualityComparer<string>
        {
            public bool Equals(string x, string y)
            {
                return string.Compare(x, y, StringComparison.OrdinalIgnoreCase) == 0;
            }

            public int GetHashCode(string obj)
            {
                return obj.ToLower().GetHashCode();
            }
        }
        #endregion
    }
}
