/*
 * Holds constant message texts for exceptions; CannotOpenFile is a format string whose {0}
 * placeholder takes a file name.
 */
namespace SoltaVo
{
    internal static class ExceptionMessages
    {
        internal const string CannotSendEmail = "Unable to send the email: ";
        internal const string JobAlreadyRunning = "The job is already running.";
        internal const string UnknownJobType = "Unknown job type.";
        internal const string CannotOpenFile = "Unable to open the file {0}.";
    }
}
