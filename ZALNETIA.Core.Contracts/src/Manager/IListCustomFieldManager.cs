using System.Collections.Generic;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Custom field changes alter columns in the QAC_CustFl_List table, so they change the schema.
    /// </summary>
    public interface IListCustomFieldManager
    {
        /// <summary>
        /// Adds field and creates column in QAC_CustFl_List table
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        ListCustomField AddField(ListCustomField entity);

        /// <summary>
        /// Updates CustomField
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        ListCustomField UpdateField(ListCustomField entity);

        /// <summary>
        /// Removes CustomField and drops fl_Custom_field column from QAC_CustFl_List table.
        /// </summary>
        /// <param name="listTypeCode"></param>
        /// <param name="id"></param>
        void ResetField(string listTypeCode, int id);

        /// <summary>
        /// Gets custom field by id
        /// </summary>
        /// <param name="listTypeCode"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        ListCustomField GetById(string listTypeCode, int id);

        /// <summary>
        /// Gets all custom fields
        /// </summary>
        /// <param name="listTypeCode"></param>
        /// <returns></returns>
        IEnumerable<ListCustomField> GetFields(string listTypeCode);
    }
}
