/*
 * CustomField repository that reads combobox values by entity code or list type code, deletes
 * linked values, looks up custom fields by entity code and group, and moves field data or grids
 * between field numbers within a project.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface ICustomFieldRepository : IDataRepository<CustomField, int>
    {
        IEnumerable<Combobox> GetFieldBasedValues(EntityCode entityCode, string colName, int projId);

        /// <summary>
        /// linkedId is nullable, unlike the other ids here.
        /// </summary>
        void DeleteFieldBasedValues(string linkedFormName, string linkedColName, int? linkedId);

        IEnumerable<Combobox> GetFieldBasedValuesForLists(string listTypeCode, string colName, int projId);

        /// <summary>
        /// Two overloads take the entity code as an EntityCode value or as a string.
        /// </summary>
        IEnumerable<CustomField> GetCustomField(EntityCode entityCode, int groupId);
        IEnumerable<CustomField> GetCustomField(string entityCode, int groupId);

        void SpMoveCustomFieldData(int projectId, string entityCode, int sourceFieldNumber, int destinationFieldNumber);

        /// <summary>
        /// The grid move also records the updating user, which the data move does not take.
        /// </summary>
        void SpMoveCustomFieldGrids(int projectId, string entityCode, int sourceFieldNumber, int destinationFieldNumber, int updateUserId);
    }
}
