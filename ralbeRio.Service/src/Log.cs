namespace ralbeRio.Service
{
    /// <summary>
    /// Severity codes and error numbers written to the database log (IDbLogManager.Add), the same
    /// values the host's logger adapter writes.
    /// </summary>
    internal static class Log
    {
        internal static class Common
        {
            internal static class Severities
            {
                internal const string Error = "3-Error";
            }

            internal static class Codes
            {
                internal const int InternalServerError = 500;
            }
        }
    }
}
