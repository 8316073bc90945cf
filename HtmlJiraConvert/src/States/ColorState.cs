/*
 * Maps Jira {color:x}...{color} markup to an HTML font element with a color attribute, and back
 * again. On the HTML side it accepts a font tag or a span whose inline style sets a color. The
 * color it finds becomes Param, which both StartGlyph and StartTag build from.
 */
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using HtmlJiraConvert.Blocks;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.States
{
    internal class ColorState : BlockBase, IState
    {
        public string StartRegex { get { return @"{color:([#\w]+?)}"; } }

        /// <summary>
        /// Runs on the text after the start token. Group 1 is the body up to the first following
        /// {color}, and that body is converted again because TransformContent is true.
        /// </summary>
        public string EndRegex { get { return @"(.+?|\n+?){color}"; } }

        public string StartGlyph { get { return string.Format("{{color:{0}}}", Param); } }

        public string EndGlyph { get { return "{color}"; } }

        public string StartTag { get { return string.Format(@"<{0} color=""{1}"">", TagName, Param); } }

        public string TagName { get { return "font"; } }

        public string EndTag { get { return string.Format("</{0}>", TagName); } }

        public string BaseUrl { get; set; }

        public bool HasContent { get { return true; } }

        public IBlock Instance { get { return new ColorState(); } }

        public IState CopyInstance { get { return new ColorState(); } }

        public bool TransformContent { get { return true; } }

        public string Body { get; set; }

        public int StartRegexpGroupItrationIndex { get { return 1; } }

        public void FillParamFromNode(HtmlNode node)
        {
            // A color attribute takes precedence over the style; when neither gives a color, Param
            // keeps the value it already had.
            if (node.Attributes.Contains("color"))
            {
                Param = node.GetAttributeValue("color", "black");
            }
            else
            {
                var spanColor = ExtractColorFromSpanStyle(node);

                if (!string.IsNullOrWhiteSpace(spanColor))
                {
                    Param = spanColor;
                }
            }
        }

        public bool BlockMatchNode(HtmlNode node)
        {
            if (string.Equals(node.Name, TagName, System.StringComparison.CurrentCultureIgnoreCase))
                return true;

            if (string.Equals(node.Name, "span", System.StringComparison.CurrentCultureIgnoreCase))
            {
                var spanColor = ExtractColorFromSpanStyle(node);

                return !string.IsNullOrWhiteSpace(spanColor);
            }

            return false;
        }

        private static string ExtractColorFromSpanStyle(HtmlNode node)
        {
            // The (^|;) anchor counts only a color property at the start of the style or right
            // after a semicolon, so background-color is not read; for "font-weight:bold; color:
            // red", group 2 is "red".
            var match = Regex.Match(node.GetAttributeValue("style", ""), @"(^|;)\s*color:\s?([^;]+)");
            var colorStr = string.Empty;
            if (match.Groups.Count == 3)
                colorStr = match.Success ? match.Groups[2].Value : "";

            return colorStr;
        }

        public string Param { get; set; } = "";
    }
}
