/*
 * Maps Jira !source! image markup to a self-closing img element whose src is the HTML-encoded
 * body, and maps an img node's src back to Param for the reverse glyphs.
 */
using System.Net;
using HtmlAgilityPack;
using HtmlJiraConvert.Blocks;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.States
{
    internal class ImageState : BlockBase, IState
    {
        /// <summary>
        /// With the processor's multiline option, the ! must open a line or follow whitespace; that
        /// whitespace is part of the match and is consumed with it.
        /// </summary>
        public string StartRegex { get { return @"(^|\s)\!"; } }

        public string EndRegex { get { return @"(.*?)\!(\s|$)"; } }

        public string StartGlyph { get { return "!"; } }

        public string EndGlyph { get { return string.Format("{0}!", Param); } }

        public string StartTag { get { return string.Format(@"<{0} src=""", TagName) + GetSrc() + @""" />"; } }

        public string EndTag { get { return ""; } }

        public string TagName { get { return "img"; } }

        public string BaseUrl { get; set; }

        /// <summary>
        /// With no content required, the processor emits the tag even for an empty body.
        /// </summary>
        public bool HasContent { get { return false; } }

        public IBlock Instance { get { return new ImageState(); } }

        public IState CopyInstance { get { return new ImageState(); } }

        public string Param { get; set; }

        public bool TransformContent { get { return true; } }

        public string Body { get; set; }

        public int StartRegexpGroupItrationIndex { get { return 0; } }

        public void FillParamFromNode(HtmlNode node)
        {
            Param = node.GetAttributeValue("src", "");
        }

        public bool BlockMatchNode(HtmlNode node)
        {
            var nodeClass = node.GetAttributeValue("class", "").ToLower();
            var nodeSrc = node.GetAttributeValue("src", "").ToLower();

            // An emoticon-class image whose src contains BaseUrl is rejected; any other img tag
            // with a non-empty src matches.
            return !string.IsNullOrWhiteSpace(nodeSrc) &&
                string.Equals(node.Name, TagName, System.StringComparison.CurrentCultureIgnoreCase) &&
                (!nodeClass.Contains("emoticon") || !nodeSrc.Contains(BaseUrl));
        }

        /// <summary>
        /// Reading StartTag clears Body, so the processor, which appends the processed Body after
        /// StartTag, adds no second copy of the source.
        /// </summary>
        private string GetSrc()
        {
            var result = WebUtility.HtmlEncode(Body);
            Body = "";
            return result;
        }
    }
}
