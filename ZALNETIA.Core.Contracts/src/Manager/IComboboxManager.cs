using System.Collections.Generic;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Supplies dropdown values from metadata, validation codes, statuses and users.
    /// </summary>
    public interface IComboboxManager
    {

        /// <summary>
        /// Get combobox values satisfying the field metadata.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <returns></returns>
        IEnumerable<Combobox> GetComboboxValues(Metadata field);

        /// <summary>
        /// Gets the combobox values for allowed values for list.
        /// </summary>
        /// <param name="metadata">The metadata.</param>
        /// <returns></returns>
        IEnumerable<Combobox> GetComboboxValuesByFieldNameForLists(Metadata metadata);

        /// <summary>
        /// Gets the combobox values for allowed values.
        /// </summary>
        /// <param name="metadata">The metadata.</param>
        /// <returns></returns>
        IEnumerable<Combobox> GetComboboxValuesByFieldName(Metadata metadata);

        /// <summary>
        /// Get combobox values for bizlogic tag.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="projId">The proj id.</param>
        /// <returns>Combobox</returns>
        IEnumerable<Combobox> GetComboboxByValidationsCode(string code, int projId);


        /// <summary>
        /// Gets the status code combobox for entity.
        /// </summary>
        /// <param name="entityCode">The entity code.</param>
        /// <param name="projectId">The project identifier.</param>
        /// <param name="isRequired">if set to <c>true</c> add empty <see cref="Combobox"/>  value.</param>
        /// <returns></returns>
        IEnumerable<Combobox> GetStatusCodeCombobox(EntityCode entityCode, int projectId, bool isRequired);

        /// <summary>
        /// Gets the status code combobox for some list.
        /// </summary>
        /// <param name="listTypeCode">The list type code.</param>
        /// <param name="projectId">The project id.</param>
        /// <param name="isRequired">if set to <c>true</c> [is required].</param>
        /// <returns></returns>
        IEnumerable<Combobox> GetStatusCodeComboboxForList(string listTypeCode, int projectId, bool isRequired);

        /// <summary>
        /// Get UserNames by proj id and user options (only owners, assignees, required etc.)
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="isRequired"></param>
        /// <param name="hasAssignee"></param>
        /// <param name="hasOwner"></param>
        /// <returns></returns>
        IEnumerable<Combobox> GetComboboxValuesForUserNameField(int projectId, bool isRequired, bool hasAssignee = false, bool hasOwner = false);


        /// <summary>
        /// Get list of combobox with period of time of auto logoff for AppSetting table.
        /// Base on COMBOBOXES table and filter by assosiated column name.
        /// </summary>
        /// <returns>List of <c>Combobox</c> with auto logoff values.</returns>
        IEnumerable<Combobox> GetComboboxValuesForAutoLogOff();

        /// <summary>
        /// Gets the combobox values for test import profile.
        /// </summary>
        /// <returns></returns>
        IEnumerable<Combobox> GetComboboxValuesForTestImportProfile();

        /// <summary>
        /// Gets the combobox values for days run field.
        /// </summary>
        /// <returns></returns>
        IEnumerable<Combobox> GetComboboxValuesForDaysRunField();

        /// <summary>
        /// The user list is limited to users with access to the entity type, and to lists for the
        /// ForLists variant.
        /// </summary>
        IEnumerable<Combobox> GetComboboxValuesForUserNameFieldWithEntityAccess(int projectId, EntityCode entityCode, bool isRequired, bool hasAssignee = false, bool hasOwner = false);
        IEnumerable<Combobox> GetComboboxValuesForUserNameFieldWithEntityAccessForLists(int projectId, string listTypeCode, bool isRequired, bool hasAssignee = false, bool hasOwner = false);
    }
}
