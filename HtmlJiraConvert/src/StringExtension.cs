/*
 * Removes one trailing slash if present; for example, "a/b//" becomes "a/b/".
 */
namespace HtmlJiraConvert
{
    internal static class StringExtension
    {
        public static string RemoveEndSlash(this string str)
        {
            return str.EndsWith(@"/") ? str.Substring(0, str.Length - 1) : str;
        }
    }
}
