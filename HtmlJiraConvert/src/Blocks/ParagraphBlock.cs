/*
 * Maps HTML p and div elements to paragraph text closed by CRLF. Both regex properties return
 * null, so this block supplies no pattern for Jira text, and its matching is defined only on HTML
 * nodes through BlockMatchNode.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;
using System;
using System.Linq;

namespace HtmlJiraConvert.Blocks
{
    class ParagraphBlock : BlockBase, IBlock
    {
        public string StartRegex
        {
            get 
            {
                return null;
            }
        }
        public string EndRegex
        {
            get 
            {
                return null;
            }
        }
        public string StartGlyph
        {
            get
            {
                return "";
            }
        }
        public string EndGlyph
        {
            get
            {
                // There is no opening glyph, and a CRLF closes the paragraph, so the text is
                // followed by a line break.
                return "\r\n";
            }
        }
        public string StartTag
        {
            get 
            {
                return $"<{TagName}>";
            }
        }
        public string TagName
        {
            get 
            {
                return "p";
            }
        }
        public string EndTag
        {
            get
            {
                return $"</{TagName}>";
            }
        }
        public string BaseUrl
        {
            set; 
            get;
        }
        public bool HasContent
        {
            get { return true; }
        }
        public IBlock Instance
        {
            get {
                var res = new ParagraphBlock();
                return res;
            }
        }
        private string [] TagAliases
        {
            get 
            {
                // A new array is built on every access; div counts as a paragraph alongside p.
                return new [] {TagName, "div"};
            }
        }
        public bool BlockMatchNode(HtmlNode node)
        {
            // Compares against each alias ignoring case, so "DIV" and "P" also match.
            return TagAliases.Any(ta => String.Equals(node.Name, ta, StringComparison.CurrentCultureIgnoreCase));
        }
    }
}
