using System.Collections.Generic;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Filters are scoped to an entity code, a project, an organization and a user.
    /// </summary>
    public interface IFilterManager : IManagerContract<Filter, int>
    {
        /// <summary>
        /// Returns filters for given entityCode (entity) and projId (project)
        /// </summary>
        /// <param name="entityCode"></param>
        /// <param name="projId"></param>
        /// <param name="deptId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        IEnumerable<Filter> GetFilters(string entityCode, int projId, int deptId, int userId);

        /// <summary>
        /// Returns filters with filter items for given entityCode (entity) and projId (project)
        /// </summary>
        /// <param name="entityCode">Id of current entity</param>
        /// <param name="projId">Id of current project</param>
        /// <param name="deptId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        IEnumerable<Filter> GetFiltersWithFilterItems(string entityCode, int projId, int deptId, int userId);

        /// <summary>
        /// Get filter with Items.
        /// Doesn't check filter on available for user since we don't have userId and projId.
        /// </summary>
        /// <param name="filterId"></param>
        /// <returns></returns>
        Filter GetWithFilterItems(int filterId);

        /// <summary>
        /// Builds the filter condition from a saved filter id.
        /// </summary>
        string GetFilterString(int filterId, string entityCode, int projId, int deptId, int userId);
        /// <summary>
        /// fieldPrefix lets the built condition refer to aliased columns.
        /// </summary>
        string GetFilterString(int filterId, string entityCode, int projId, int deptId, int userId, string fieldPrefix);
        /// <summary>
        /// Builds the condition from filter items that have not been saved.
        /// </summary>
        string GetFilterString(IEnumerable<FilterItem> filterItems, string entityCode, int projId, int deptId, int userId);
        /// <summary>
        /// Same as above with a field prefix for aliased columns.
        /// </summary>
        string GetFilterString(IEnumerable<FilterItem> filterItems, string entityCode, int projId, int deptId, int userId,
            string fieldPrefix);
        /// <summary>
        /// Checks whether the items form a valid condition; run this before building the filter
        /// string from unsaved items.
        /// </summary>
        bool IsConditionsValid(IEnumerable<FilterItem> filterItems, string entityCode, int projId, int deptId, int userId);

        /// <summary>
        /// Get Possible to edit filter items
        /// </summary>
        /// <param name="filterId"></param>
        /// <returns></returns>
        IEnumerable<FilterItem> GetFilterItems(int filterId);

        /// <summary>
        /// Stores the filter items of the given filter for the given entity code.
        /// </summary>
        void SaveFilterItems(int filterId, IEnumerable<FilterItem> filterItems, string entityCode);

        /// <summary>
        /// CorrectValueForComboBoxSQLLookUpField
        /// </summary>
        /// <param name="value">Value of the field</param>
        /// <param name="fieldName">Field Name</param>
        /// <param name="condition">Condition</param>
        /// <param name="entityCode">Entity code</param>
        /// <param name="projId">Project Id</param>
        /// <returns>Converted value/values</returns>
        string CorrectValueForComboBoxSQLLookUpField(string value, string fieldName, string condition, string entityCode, int projId);

        /// <summary>
        /// CorrectValueForComboBoxSQLLookUpSubField
        /// </summary>
        /// <param name="value">Value of the field</param>
        /// <param name="fieldName">Field Name</param>
        /// <param name="condition">Condition</param>
        /// <param name="entityCode">Entity code</param>
        /// <param name="projId">Project Id</param>
        /// <returns>Converted value/values</returns>
        string CorrectValueForComboBoxSQLLookUpSubField(string value, string fieldName, string condition, string entityCode, int projId);
    }
}
