using System;
using System.Collections.Generic;
using System.Configuration;

namespace ZALNETIA.Common.Constants
{
    /// <summary>
    /// Service accounts: user ids under which jobs and integrations act. They are never restricted
    /// to their own records or by roles, and audit and context show them under their service name.
    /// The accounts are listed in the application setting "ServiceUsers" as "id=Name" pairs
    /// separated by ';' (e.g. "25=Report Scheduler;999999=Task Reminders"); an id without "=Name"
    /// keeps its stored user name. Without the setting there are no service users.
    /// </summary>
    public static class ServiceUsers
    {
        public const string SettingKey = "ServiceUsers";

        private static readonly Lazy<Dictionary<int, string>> Users =
            new Lazy<Dictionary<int, string>>(() => Parse(ConfigurationManager.AppSettings[SettingKey]));

        public static bool IsServiceUser(int userId)
        {
            return Users.Value.ContainsKey(userId);
        }

        /// <summary>
        /// Returns the service name for a service user that has one, otherwise the given user name.
        /// </summary>
        public static string GetUserName(int userId, string userName)
        {
            string serviceName;
            if (Users.Value.TryGetValue(userId, out serviceName) && !string.IsNullOrEmpty(serviceName))
            {
                return serviceName;
            }

            return userName;
        }

        private static Dictionary<int, string> Parse(string setting)
        {
            var result = new Dictionary<int, string>();
            if (string.IsNullOrWhiteSpace(setting))
            {
                return result;
            }

            foreach (var entry in setting.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = entry.Split(new[] { '=' }, 2);
                int id;
                if (int.TryParse(parts[0].Trim(), out id))
                {
                    result[id] = parts.Length > 1 ? parts[1].Trim() : null;
                }
            }

            return result;
        }
    }
}
