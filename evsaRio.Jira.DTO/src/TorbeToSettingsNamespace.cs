namespace TorbeTo.Common.Settings
{
    // Older name of the settings library; several DTO files still carry an alias to it that
    // nothing uses, so the namespace only has to exist.
    internal static class TorbeToSettingsNamespace
    {
    }
}
