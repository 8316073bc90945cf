/*
 * Holds a constant subject string for error notification emails.
 */
namespace SoltaVo
{
    internal static class EmailMessages
    {
        internal const string ServiceManagerErrorSubject = "An error occurred in SoltaVo";
    }
}
