/*
 * Builds a notification provider for an application code. It opens a scope, writes the code and a
 * fixed application name into the global settings resolved there, then resolves the provider from
 * that same scope. The scope source is injected once and shared by every call.
 */
using System;
using ZALNETIA.Common.Contracts;

namespace Lorbevel.Notification
{
    public class NotificationFactory:INotificationFactory
    {
        private readonly IScopeSupportProvider _lifetimeSupportProvider;

        public NotificationFactory(IScopeSupportProvider lifetimeSupportProvider)
        {
            _lifetimeSupportProvider = lifetimeSupportProvider;
        }

        public INotificationProvider CreateProvider(string appCode)
        {
            // A null code throws before any scope is opened, while an empty string is accepted.
            if (appCode == null)
            {
                throw new ArgumentNullException(nameof(appCode));
            }

            using (_lifetimeSupportProvider.GetScope())
            {
                var settingsProvider = _lifetimeSupportProvider.GetInstance<IGlobalSettingsProvider>();
                settingsProvider.AppCode = appCode;
                settingsProvider.ApplicationName = "QAC LORBEVEL.Net NotificationProvider";

                // The settings are assigned before this resolution, within the same scope.
                var provider = _lifetimeSupportProvider.GetInstance<INotificationProvider>();

                return provider;
            }
        }
    }
}
