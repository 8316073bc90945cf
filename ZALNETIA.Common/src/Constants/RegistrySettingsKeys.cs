/*
 * Holds a registry settings key name as a shared string.
 */
namespace ZALNETIA.Common.Constants
{
    public static class RegistrySettingsKeys
    {
        public const string NotifySocketUrl = "NotifySocketURL";
    }
}
