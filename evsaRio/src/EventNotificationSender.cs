/*
 * Emails connector synchronization errors to the security administrators of the current
 * department, throttled to at most one alert per department per hour. The method compares the
 * department's last-notification time from preferences with the current time. It then formats the
 * given error log entry into a message and sends it to active security admins who have connector
 * error notifications enabled. The send time is saved only when at least one recipient was found.
 */
using System;
using System.Linq;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Common.Contracts;
using evsaRio.Contracts;

namespace evsaRio
{
    public class EventNotificationSender : IEventNotificationSender
    {
        private readonly IPreferenceManager _preferenceManager;
        private readonly IPersonManager _personManager;
        private readonly IAlertSender _alertSender;
        private readonly IProjectManager _projectManager;
        private readonly IConfigProvider _configProvider;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public EventNotificationSender(IPreferenceManager preferenceManager, IPersonManager personManager, IAlertSender alertSender, IProjectManager projectManager, IConfigProvider configProvider, IGlobalSettingsProvider globalSettingsProvider, ILorbevelRequestContext lorbevelRequestContext)
        {
            _preferenceManager = preferenceManager;
            _personManager = personManager;
            _alertSender = alertSender;
            _projectManager = projectManager;
            _configProvider = configProvider;
            _globalSettingsProvider = globalSettingsProvider;
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        public void SendSynchronizationErrorNotificationToAdministrators(ConnectDbLog connectDbLog)
        {
            var prefsDeptId = _lorbevelRequestContext.DeptId;
            // A department id of zero or less sends nothing.
            if (_lorbevelRequestContext.DeptId > 0)
            {
                // Throttle check in local time, e.g. a last alert at 10:00 blocks every call until
                // just after 11:00.
                if (_preferenceManager.GetLastEvsaRioErrorNotification(prefsDeptId).AddHours(1) < DateTime.Now)
                {
                    string projectName = string.Empty;
                    // The project name is looked up only when the log entry has an internal
                    // project id; otherwise it stays empty in the message.
                    if (connectDbLog.InternalProjectId.HasValue)
                    {
                        projectName = _projectManager.GetProjectName(connectDbLog.InternalProjectId.Value);
                    }
                    string message =
                        $"\r\nThe last error info:\r\n\r\nDate Created: {connectDbLog.DateCreated}\r\nEntity Type: {connectDbLog.InternalEntityCode}\r\nInternal Project: {projectName}\r\nExternal Project: {connectDbLog.ExternalProject}\r\nMessage: {connectDbLog.Message}\r\n";

                    // The admin and active filters go to the person query, while the per-user
                    // notification preference is checked afterwards for each returned user.
                    var recipients = (
                        _personManager.GetUsersByDeptId(prefsDeptId, p => p.IsSecurityAdmin && p.IsActive, null).Where(a => _preferenceManager.GetConnectorErrorNotificationsEnabled(prefsDeptId, a.Id))
                            .Select(person =>
                                new AlertRecipient { Email = person.Email, UserId = person.Id, UserName = person.PersonName })).ToArray();

                    // With no recipients the timestamp is not saved, so the next error is checked
                    // again without waiting an hour.
                    if (recipients.Any())
                    {
                        // Overwrites the request context's UserEmail with the configured default
                        // sender address before SendAlert is called.
                        _lorbevelRequestContext.UserEmail = _configProvider.GetValue(_globalSettingsProvider.AppCode, "SMTPMailServerSendEmailFromDefault");
                        _alertSender.SendAlert(recipients, "One or more errors occurred during synchronization", message);
                        // The stored time is taken after sending and starts the next one-hour
                        // window.
                        _preferenceManager.SaveLastEvsaRioErrorNotification(DateTime.Now, _lorbevelRequestContext.DeptId);
                    }
                }
            }
        }
    }
}
