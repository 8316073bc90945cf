namespace ZALNETIA.Core.Manager
{
    /// <summary>
    /// Special Preferences.ProjectId values.
    /// </summary>
    public static class PreferenceProjectId
    {
        /// <summary>
        /// Rows shared by a whole department (and per-user rows not tied to a project) carry
        /// ProjectId 0, e.g. the "GroupsRefreshed-{code}-{projId}" rows of PreferenceManager.
        /// </summary>
        public const int SharedDepartmentPreferences = 0;
    }
}
