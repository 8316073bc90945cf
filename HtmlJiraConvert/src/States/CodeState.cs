/*
 * Describes the Jira code block in both directions. The regexes and glyphs read or write {code} or
 * {code:lang} markup, and the tag members map it to an HTML pre element whose body is HTML-encoded
 * rather than parsed.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Blocks;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.States
{
    internal class CodeState : BlockBase, IState
    {
        /// <summary>
        /// The first alternative puts the language in group 1, which the processor copies into
        /// Param; a bare {code} leaves Param empty.
        /// </summary>
        public string StartRegex { get { return @"{code:([#\w]+?)}|{code}"; } }

        public string EndRegex { get { return @"(.+?|\n+?){code}"; } }

        public string StartGlyph
        {
            get
            {
                // Param "java" gives {code:java}, and an empty Param gives {code}.
                return string.IsNullOrEmpty(Param) ? "{code}" : string.Format("{{code:{0}}}", Param);
            }
        }

        public string EndGlyph { get { return "{code}"; } }

        public string StartTag { get { return string.Format("<{0}>", TagName); } }

        public string TagName { get { return "pre"; } }

        public string EndTag { get { return string.Format("</{0}>", TagName); } }

        public string BaseUrl { get; set; }

        public bool HasContent { get { return true; } }

        public IBlock Instance { get { return new CodeState(); } }

        public IState CopyInstance { get { return new CodeState(); } }

        public bool TransformContent { get { return false; } }

        public string Body { get; set; }

        public int StartRegexpGroupItrationIndex { get { return 1; } }

        public void FillParamFromNode(HtmlNode node)
        {
        }

        public bool BlockMatchNode(HtmlNode node)
        {
            return string.Equals(node.Name, TagName, System.StringComparison.CurrentCultureIgnoreCase);
        }

        public string Param { get; set; } = "";
    }
}
