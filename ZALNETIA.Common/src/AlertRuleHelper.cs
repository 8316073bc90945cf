using System;
using ZALNETIA.Common.Constants;

namespace ZALNETIA.Common
{
    /// <summary>
    /// Turns stored alert rule names into the text users see when choosing e-mail alerts.
    /// </summary>
    public static class AlertRuleHelper
    {
        /// <summary>
        /// this will be shown to the user shown to the user
        /// if rule is empty, no desc will be displayed in the UI
        /// if the string cannot be parsed, it is returned as is
        /// </summary>
        public static string GetRuleDescription(string rule)
        {
            if (string.IsNullOrWhiteSpace(rule))
            {
                // Null or blank input is handed back unchanged, so the UI shows no description.
                return rule;
            }
            AlertRule alert;
            // The parse is case-sensitive, so "onupdate" fails and the raw string is returned.
            var suceed = Enum.TryParse(rule, out alert);
            if (!suceed)
            {
                return rule;
            }
            return GetRuleDescription(alert);
        }

        /// <summary>
        /// this will be shown to the user shown to the user
        /// </summary>
        public static string GetRuleDescription(AlertRule rule)
        {
            switch (rule)
            {
                case AlertRule.OnFailed:
                    // OnFailed has no sentence of its own and shows its enum name, like any rule
                    // not listed.
                    return rule.ToString();
                case AlertRule.OnUpdate:
                    return "Send email when items are added, updated or deleted";
                case AlertRule.OnUpdateOwner:
                    return "Send email when items owned by me are added, updated or deleted";
                case AlertRule.OnAssignment:
                    return "Send email when items assigned to me are added, updated or deleted";
                case AlertRule.OnUpdateField:
                    return "Send email when specific field is updated";
                default:
                    return rule.ToString();
            }
        }
    }
}
