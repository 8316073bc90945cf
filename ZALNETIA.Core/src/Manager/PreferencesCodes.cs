using ZALNETIA.Common.Constants;

namespace ZALNETIA.Core.Manager
{
    /// <summary>
    /// Builds the Preferences codes shared by the getters and savers, so both use the same key.
    /// </summary>
    public static class PreferencesCodes
    {
        /// <summary>
        /// Columns chosen for the linked-items grid of an entity, e.g. "UI-Defects-LinkedItems-Sidebar-Columns".
        /// </summary>
        public static string LinkedItemsFields(EntityCode linkedEntityCode, bool sidebar)
        {
            return $"UI-{linkedEntityCode}-LinkedItems{(sidebar ? "-Sidebar" : string.Empty)}-Columns";
        }

        /// <summary>
        /// Columns chosen for the linked-items grid of a list, keyed by its list type code.
        /// </summary>
        public static string LinkedItemsFieldsForList(string listTypeCode, bool sidebar)
        {
            return $"UI-Lists-{listTypeCode}-LinkedItems{(sidebar ? "-Sidebar" : string.Empty)}-Columns";
        }
    }
}
