using System.Collections.Generic;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Alert management for each user and project.
    /// </summary>
    public interface IAlertManager : IManagerContract<Alert, int>
    {

        /// <summary>
        /// Refreshes the alerts stored for the user.
        /// </summary>
        void UpdateUserAlerts(int userId);

        /// <summary>
        /// Get alerts by user
        /// </summary>
        /// <param name="projectId">project id</param>
        /// <param name="userId">user id</param>
        /// <returns>List of alerts</returns>
        List<Alert> GetAlertsByUserAndProject(
            int projectId, 
            int userId);


        /// <summary>
        /// Set alert send email state
        /// </summary>
        /// <param name="alertId">Alert id</param>
        /// <param name="projectId">Project id</param>
        /// <param name="state">state</param>
        /// <returns>Alert</returns>
        Alert SetAlertSendEmailState(int alertId,
            int projectId,
            bool state);

        /// <summary>
        /// Set alert send email state for users
        /// </summary>
        /// <param name="alertId">The alert identifier.</param>
        /// <param name="projectId">The project identifier.</param>
        /// <param name="items">The items.</param>
        void SetAlertSendEmailStateMultipleUsers(int alertId, int projectId, List<AlertSendEmailUserState> items);

        /// <summary>
        /// Set alert send email state for users
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="projectId">The project identifier.</param>
        /// <param name="state">If true , send email alert</param>
        void SetAllAlertsSendEmailState(int userId, int projectId, bool state);
    }
}
