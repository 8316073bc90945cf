/*
 * Handles Jira [text|target] links. Setting Body runs GenHref, which splits off the target, leaves
 * the link text in the body and stores a finished href attribute fragment. StartTag, EndTag and
 * Ignore all depend on that fragment, so a target that IsWebAddress rejects makes the processor
 * keep the bracket as literal text. On the HTML side the anchor's href becomes Param and is
 * written before the closing bracket.
 */
using System.Net;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using HtmlJiraConvert.Blocks;
using HtmlJiraConvert.Contracts;
using ZALNETIA.Common;

namespace HtmlJiraConvert.States
{
    internal class HyperlinkState : BlockBase, IState
    {
        public string StartRegex { get { return @"\["; } }

        public string EndRegex { get { return @"(.*?)\]"; } }

        public string StartGlyph { get { return "["; } }

        public string EndGlyph { get { return string.Format("{0}]", Param); } }

        /// <summary>
        /// _href already holds href="..." plus the closing angle bracket, so this concatenation
        /// completes the opening anchor tag.
        /// </summary>
        public string StartTag { get { return string.IsNullOrWhiteSpace(_href) ? string.Empty : string.Format("<{0} ", TagName) + _href; } }

        public string EndTag { get { return string.IsNullOrWhiteSpace(_href) ? string.Empty : string.Format("</{0}>", TagName); } }

        public string TagName { get { return "a"; } }

        public string BaseUrl { get; set; }

        public bool HasContent { get { return true; } }

        public override bool Ignore { get { return string.IsNullOrWhiteSpace(_href); } }

        public IBlock Instance { get { return new HyperlinkState(); } }

        public IState CopyInstance { get { return new HyperlinkState(); } }

        public bool TransformContent { get { return true; } }

        public string Body
        {
            get
            {
                return _body;
            }

            set
            {
                _body = value;
                _href = GenHref();
            }
        }

        public int StartRegexpGroupItrationIndex { get { return 0; } }

        public void FillParamFromNode(HtmlNode node)
        {
            var nodeHref = node.GetAttributeValue("href", "");
            // The leading bar makes EndGlyph write text|href] after the link text.
            Param = "|" + nodeHref;
        }

        private string _body = string.Empty;
        private string _href = string.Empty;

        public string Param { get; set; } = "";

        private string GenHref()
        {
            string href;
            // The greedy .* runs to the last bar, so for "Docs|target" aliasStr is "Docs" and href
            // becomes "target".
            var paramRegMatch = Regex.Match(_body, ".*\\|");
            var aliasStr = paramRegMatch.Success ? paramRegMatch.Groups[0].Value.Substring(0, paramRegMatch.Value.Length - 1) : string.Empty;
            bool aliasMattersMatch = false;
            if (!string.IsNullOrWhiteSpace(aliasStr))
            {
                href = _body.Substring(aliasStr.Length + 1);
                if (href.IsWebAddress())
                {
                    aliasMattersMatch = true;
                    _body = _body.Replace("|" + href, string.Empty);
                }
            }
            else if (_body.StartsWith("|"))
            {
                href = _body.Substring(1, _body.Length - 1);

                if (href.IsWebAddress())
                {
                    aliasMattersMatch = true;
                    _body = _body.Replace("|" + href, string.Empty);
                }
            }
            else
            {
                // A bare "target" lands here: the body is emptied, then takes href back below, so
                // the link text shows the target itself.
                href = _body.Substring(0, _body.Length);
                if (href.IsWebAddress())
                {
                    aliasMattersMatch = true;
                    _body = _body.Replace(href, string.Empty);
                }
            }

            if (string.IsNullOrEmpty(_body))
            {
                _body = href;
            }

            if (aliasMattersMatch)
            {
                // The target is HTML-encoded because it goes inside a quoted attribute.
                return string.Format(@"href=""{0}"">", WebUtility.HtmlEncode(href));
            }
            else
            {
                // A null fragment makes StartTag and EndTag empty and Ignore true.
                return null;
            }
        }

        public bool BlockMatchNode(HtmlNode node)
        {
            return string.Equals(node.Name, TagName, System.StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
