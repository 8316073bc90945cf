/*
 * Static entry points that build a new processor on each call, pass it the optional base URL and
 * return the converted text in either direction.
 */
namespace HtmlJiraConvert
{
    public class HtmlJiraCovnerter
    {
        public static string ToHtml(string inputStr, string baseUrl = "")
        {
            var converter = new ToHtmlProcessor(baseUrl);
            return converter.ConvertToHtml(inputStr);
        }

        public static string ToJira(string inputStr, string baseUrl = "")
        {
            var converter = new ToJiraProcessor(baseUrl);
            return converter.ConvertToJira(inputStr);
        }
    }
}
