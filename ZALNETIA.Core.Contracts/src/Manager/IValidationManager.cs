/*
 * Manages Validation records and the lookup and choice list data around them, many calls scoped by
 * project id and often by entity code, field name or department. Field values are read, added and
 * removed per project, entity code and field name. Lookups and their values are added or updated
 * per code and project, either for the given project or, in the ForAllProjects variants, across
 * projects. Choice lists are read and replaced per entity code, project and department in the same
 * two forms.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Common.Domain.Validation is written qualified because inside this namespace the bare name
    /// Validation resolves to the sibling Manager.Validation namespace.
    /// </summary>
    public interface IValidationManager : IManagerContract<Common.Domain.Validation, int>
    {
        IEnumerable<Common.Domain.Validation> GetTimeZoneValidations();
        /// <summary>
        /// Returns the values as plain strings for one project, entity code and field name.
        /// </summary>
        IEnumerable<string> GetFieldValues(int projId, EntityCode entityCode, string fieldName);

        void AddFieldValue(int projId, 
                           EntityCode entityCode, 
                           string fieldName, 
                           string value);

        void RemoveFieldValue(int projId,
                              EntityCode entityCode,
                              string fieldName,
                              string value);

        void CleanupLookups(int projId, string validationType);
        string BuildLookupDesc(string entityCode, string fieldName);
        void AddOrUpdateLookUps(string code, int validationProjId, string description, string appCode);
        void AddOrUpdateLookUpValues(string code, int validationProjId, string appCode, List<string> lookUpValues, bool? sortValues);
        /// <summary>
        /// Combines the two calls above, taking the description and the lookup values together.
        /// </summary>
        void AddOrUpdateLookUpsAndValuesForAllProjects(string code, int validationProjId, string description, string appCode, List<string> lookUpValues, bool? sortValues);
        string GetValidationType(EntityCode entityCode, string fieldName);
        /// <summary>
        /// Department id is part of the key here, unlike the field value calls above.
        /// </summary>
        IEnumerable<ChoiceList> GetChoiceLists(EntityCode entityCode, int projId, int deptId);

        void UpdateChoiceLists(EntityCode entityCode,
                               int projectId,
                               int deptId,
                               List<ChoiceList> choiceLists);

        /// <summary>
        /// Same parameters as UpdateChoiceLists; the two differ only by name.
        /// </summary>
        void UpdateChoiceListsForAllProjects(EntityCode entityCode,
            int projectId,
            int deptId,
            List<ChoiceList> choiceLists);

        /// <summary>
        /// Takes several lookup names at once and returns their choice lists in one sequence.
        /// </summary>
        IEnumerable<ChoiceList> GetValuesByLookupNames(int projId, string[] lookupNames);
        IEnumerable<Common.Domain.Validation> GetEntitiesScreens(int projId, int deptId);
        IEnumerable<FieldForBasedChoice> SpGetFieldsListForBasedChoice(int projId, string formName);
        IEnumerable<Common.Domain.Validation> GetListBehaviors();
        IEnumerable<Common.Domain.Validation> GetListDataSeparatedBy();
        string GetStatusCodeValidationCodeForList(int projectId, string listTypeCode);
        IEnumerable<FunctionalAreaAssignee> GetFunctionalAreaAssignees(int projectId);
        IEnumerable<FunctionalAreaAssignee> UpdateFunctionalAreaAssignees(int projectId, int updateUserId, List<FunctionalAreaAssignee> functionalAreas);
        IEnumerable<Common.Domain.Validation> SpGetLookUpsByEntity(string appCode, int projectId, string entityCode);
    }
}
