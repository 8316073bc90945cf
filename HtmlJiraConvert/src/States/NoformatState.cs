/*
 * Maps Jira {noformat}...{noformat} text to a pre element whose body is HTML-encoded rather than
 * converted, since TransformContent is false.
 */
using HtmlJiraConvert.Blocks;
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.States
{
    internal class NoformatState : BlockBase, IState
    {
        /// <summary>
        /// The pattern has no groups, so the processor finds no group to copy and Param stays
        /// unset.
        /// </summary>
        public string StartRegex { get { return @"{noformat}"; } }

        /// <summary>
        /// The body is the shortest run of text up to the next {noformat}, and it may span lines.
        /// </summary>
        public string EndRegex { get { return @"(.+?|\n+?){noformat}"; } }

        public string StartGlyph { get { return @"{noformat}"; } }

        public string EndGlyph { get { return @"{noformat}"; } }

        public string StartTag { get { return string.Format("<{0}>", TagName); } }

        public string TagName { get { return "pre"; } }

        public string EndTag { get { return string.Format("</{0}>", TagName); } }

        public string BaseUrl { get; set; }

        public bool HasContent { get { return true; } }

        public IBlock Instance { get { return CopyInstance; } }

        public IState CopyInstance { get { return new NoformatState(); } }

        public string Param { get; set; }

        public bool TransformContent { get { return false; } }

        public string Body { get; set; }

        public int StartRegexpGroupItrationIndex { get { return 1; } }

        public void FillParamFromNode(HtmlNode node)
        {

        }

        /// <summary>
        /// Accepts the same pre tag that CodeState accepts.
        /// </summary>
        public bool BlockMatchNode(HtmlNode node)
        {
            return string.Equals(node.Name, TagName, System.StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
