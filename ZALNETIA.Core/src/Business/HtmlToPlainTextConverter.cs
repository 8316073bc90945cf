/*
 * HtmlToPlainText first screens the input with MarkupRegex, then parses it with HtmlAgilityPack.
 * AppendNode walks the tree depth first into one StringBuilder, adding raw text plus break, tab
 * and bullet marks. The collected text is then entity-decoded and its whitespace normalised in a
 * fixed order, using \n until the last step.
 */
using System;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using ZALNETIA.Core.Contracts.Business;

namespace ZALNETIA.Core.Business
{
    /// <summary>
    /// Turns rich-text field values into plain text: block elements and &lt;br&gt; become line
    /// breaks, list items get a "- " prefix, scripts and styles are dropped and entities are
    /// decoded. Null or text without markup comes back unchanged.
    /// </summary>
    public class HtmlToPlainTextConverter : IHtmlToPlainTextConverter
    {
        /// <summary>
        /// A tag start or an entity counts as markup; "3 &lt; 4 &amp; 5" matches neither, since the
        /// spaces after &lt; and &amp; fail both, so it returns unchanged.
        /// </summary>
        private static readonly Regex MarkupRegex = new Regex(@"<[a-zA-Z/!][^>]*>|&[a-zA-Z#0-9]+;", RegexOptions.Compiled);
        private static readonly Regex SpacesRegex = new Regex(@"[ \t\f\v]+", RegexOptions.Compiled);
        private static readonly Regex LineBreaksRegex = new Regex(@"(\r?\n\s*){3,}", RegexOptions.Compiled);

        public string HtmlToPlainText(string inputText)
        {
            if (string.IsNullOrEmpty(inputText) || !MarkupRegex.IsMatch(inputText))
            {
                return inputText;
            }

            var document = new HtmlDocument();
            document.LoadHtml(inputText);

            var builder = new StringBuilder();
            AppendNode(document.DocumentNode, builder);

            // Decoding comes after the walk and before collapsing: &nbsp; decodes to U+00A0, which
            // SpacesRegex does not match, so it is turned into a plain space first.
            var text = WebUtility.HtmlDecode(builder.ToString()).Replace('\u00A0', ' ');
            text = SpacesRegex.Replace(text, " ");
            // Removes one space on either side of each line break left by collapsing, e.g. "a \n
            // b" becomes "a\nb".
            text = Regex.Replace(text, @" ?\n ?", "\n");
            // Three or more breaks shrink to one blank line: "<p>a</p><p></p><p>b</p>" gives
            // "a\n\n\nb", then "a\n\nb".
            text = LineBreaksRegex.Replace(text, "\n\n");
            return text.Trim().Replace("\n", Environment.NewLine);
        }

        private static void AppendNode(HtmlNode node, StringBuilder builder)
        {
            switch (node.NodeType)
            {
                case HtmlNodeType.Comment:
                    return;
                case HtmlNodeType.Text:
                    // Source line breaks are only layout in HTML.
                    builder.Append(((HtmlTextNode)node).Text.Replace("\r", string.Empty).Replace("\n", " "));
                    return;
            }

            string name = node.Name.ToLowerInvariant();
            switch (name)
            {
                case "script":
                case "style":
                case "head":
                case "title":
                    return;
                case "br":
                    builder.Append('\n');
                    return;
                case "li":
                    builder.Append("\n- ");
                    break;
                case "td":
                case "th":
                    // SpacesRegex includes \t, so this tab later collapses to a single space and
                    // cells end up space-separated.
                    builder.Append('\t');
                    break;
            }

            foreach (var child in node.ChildNodes)
            {
                AppendNode(child, builder);
            }

            switch (name)
            {
                case "p":
                case "div":
                case "tr":
                case "ul":
                case "ol":
                case "table":
                case "h1":
                case "h2":
                case "h3":
                case "h4":
                case "h5":
                case "h6":
                case "pre":
                case "blockquote":
                case "hr":
                    builder.Append('\n');
                    break;
            }
        }
    }
}
