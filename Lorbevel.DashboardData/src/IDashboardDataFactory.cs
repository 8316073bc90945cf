using System.Runtime.InteropServices;

namespace Lorbevel.DashboardData
{
    /// <summary>
    /// The Guid fixes the COM interface identity, so callers bound to it break if it changes.
    /// </summary>
    [ComVisible(true)]
    [Guid("8C9832F2-6B28-4C33-87FB-C1679DBE462A")]
    public interface IDashboardDataFactory
    {
        /// <summary>
        /// Creates DashboardDataProvider for a given application
        /// </summary>
        /// <param name="appCode">Application code stored in the global settings</param>
        /// <returns>instance of IDashboardDataProvider</returns>
        IDashboardDataProvider CreateProvider(string appCode);
    }

}
