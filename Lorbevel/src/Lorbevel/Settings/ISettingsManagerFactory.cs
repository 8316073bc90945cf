namespace Lorbevel.Settings
{
    /// <summary>
    /// Defines methods to call in application scope regarding the instantiation and configuration of the SettingsManager.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("395ACEF6-2D13-480C-90D9-2F2B092A1D10")]
    public interface ISettingsManagerFactory
    {
        /// <summary>
        /// Creates the application's settings manager. It should be stored in an instance variable.
        /// </summary>
        /// <param name="connectionString">The connection string to connect to the database at. It may not be null, and it must be formatted appropriately for SQL Server.</param>
        /// <returns></returns>
        ISettingsManager CreateSettingsManager(string connectionString);
        /// <summary>
        /// Sets prefetches for various levels if you want to set certain settings that you will use a lot.
        /// </summary>
        /// <param name="level">The setting level to prefetch into.</param>
        /// <param name="list">The array of strings to prefetch. They will be retrieved and stored into the settings cache.</param>
        void SetPrefetches(SettingLevel level, ref string[] list);
    }
}
