using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Test host manager that also records the host's activity.
    /// </summary>
    public interface ITestHostManager : IManagerContract<TestHost, int>
    {
        /// <summary>
        /// Updates model to set status and last activity time
        /// </summary>
        /// <param name="hostId">Target host ID</param>
        /// <param name="status">New status</param>
        void UpdateActivityStatus(int hostId, string status = null);
    }
}
