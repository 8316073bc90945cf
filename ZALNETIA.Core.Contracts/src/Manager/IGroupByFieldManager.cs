using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Provides operations for group by dialog
    /// </summary>
    public interface IGroupByFieldManager
    {
        /// <summary>
        /// Get Fields to group by
        /// </summary>
        List<Metadata> GetFieldsForGrouping();
        
        /// <summary>
        /// Same as GetFieldsForGrouping, but for one list type chosen by its list manager id.
        /// </summary>
        List<Metadata> GetFieldsForGroupingForList(int listManagerId);

        /// <summary>
        /// Get Field Values for Local Dialog 
        /// </summary>
        /// <param name="projectId">Project Id</param>
        /// <param name="entityCode">Entity Code</param>
        /// <param name="tableName"></param>
        /// <param name="fieldName1">Field Name</param>
        /// <param name="fieldValue1">Value</param>
        /// <param name="fieldName2"></param>
        /// <param name="fieldValue2"></param>
        /// <param name="fieldName3"></param>
        /// <param name="fieldValue3"></param>
        /// <param name="showInactive">Include Inactive</param>
        /// <param name="whereExpression"></param>
        /// <returns>A collection of Field Values</returns>
        Dictionary<object, object> GetValuesForGrouping(
            int projectId,
            EntityCode entityCode,
            string tableName,
            string fieldName1,
            string fieldValue1,
            string fieldName2,
            string fieldValue2,
            string fieldName3,
            string fieldValue3,
            bool showInactive,
            LambdaExpression whereExpression);
            
        /// <summary>
        /// Get Field Values for Local Dialog
        /// </summary>
        /// <param name="listId">List id</param>
        /// <param name="projectId">ProjectId</param>
        /// <param name="tableName"></param>
        /// <param name="fieldName1">Field Name</param>
        /// <param name="fieldValue1">Value</param>
        /// <param name="fieldName2"></param>
        /// <param name="fieldValue2"></param>
        /// <param name="fieldName3"></param>
        /// <param name="fieldValue3"></param>
        /// <param name="showInactive">Include Inactive</param>
        /// <param name="whereExpression"></param>
        /// <returns>A collection of Field Values</returns>
        Dictionary<object, object> GetValuesForGroupingForList(
            int listId,
            int projectId,
            string tableName,
            string fieldName1,
            string fieldValue1,
            string fieldName2,
            string fieldValue2,
            string fieldName3,
            string fieldValue3,
            bool showInactive,
            LambdaExpression whereExpression);

        /// <summary>
        /// Builds the WHERE condition for a date field and a value.
        /// </summary>
        string GetDateFieldWhereCondition(string fieldName, string fieldValue);
    }
}
