namespace ZALNETIA.Common.Constants
{
    /// <summary>
    /// Project synchronisation (copying project data to other projects).
    /// </summary>
    public static class SynchronizeProject
    {
        /// <summary>
        /// Entity kinds whose grids, custom fields, folders and choice lists are copied. Their
        /// ToString() is the entity code stored with custom fields and folders. Page gets grids and
        /// custom fields only.
        /// </summary>
        public static readonly EntityCode[] AllowedEntities =
        {
            EntityCode.Releases,
            EntityCode.FunctionalSpecs,
            EntityCode.Tests,
            EntityCode.TestSets,
            EntityCode.TestConfigurations,
            EntityCode.TestHosts,
            EntityCode.TestSchedules,
            EntityCode.Bugs,
            EntityCode.ProjectTasks,
            EntityCode.Contacts,
            EntityCode.Page
        };
    }
}
