/*
 * Turns a BulkAction into a past-tense verb for messages, in lower case by default or with a
 * capital first letter on request. Several move and copy variants share one verb.
 */
namespace ZALNETIA.Common.Constants
{
    public static class BulkActionHelper
    {
        /// <summary>
        /// Extension method, so it can be called as action.ToStringInPastTense(true) to get, for
        /// example, "Deleted".
        /// </summary>
        public static string ToStringInPastTense(this BulkAction bulkAction, bool startWithUppercaseLetter = false)
        {
            // Stays empty for any BulkAction value the switch does not name, so callers get ""
            // rather than an exception for an unlisted action.
            string actionInPastTense = string.Empty;
            switch (bulkAction)
            {
                case BulkAction.Add:
                    actionInPastTense = startWithUppercaseLetter ? "Added" : "added";
                    break;
                case BulkAction.Clone:
                    actionInPastTense = startWithUppercaseLetter ? "Cloned" : "cloned";
                    break;
                case BulkAction.Delete:
                    actionInPastTense = startWithUppercaseLetter ? "Deleted" : "deleted";
                    break;
                // The three move variants are not told apart in the text: MoveProject and
                // MoveFolder both give "moved".
                case BulkAction.MoveFolder:
                case BulkAction.MoveProject:
                case BulkAction.MoveProjectFolder:
                    actionInPastTense = startWithUppercaseLetter ? "Moved" : "moved";
                    break;
                case BulkAction.Update:
                    actionInPastTense = startWithUppercaseLetter ? "Updated" : "updated";
                    break;
                // The copy variants likewise all give "copied".
                case BulkAction.CopyFolder:
                case BulkAction.CopyProject:
                case BulkAction.CopyProjectFolder:
                    actionInPastTense = startWithUppercaseLetter ? "Copied" : "copied";
                    break;
            }
            return actionInPastTense;
        }
    }
}
