/*
 * Maps Jira superscript (text between carets) to an HTML sup element. The regex pair finds it in
 * Jira text, and the glyphs hold the single caret used to write it.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;
using System;

namespace HtmlJiraConvert.Blocks
{
    class SuperscriptBlock : BlockBase, IBlock
    {
        public string StartRegex
        {
            get 
            {
                // The caret is escaped because, unescaped, it anchors to the start of the line;
                // this matches one or more literal carets.
                return @"\^+";
            }
        }
        public string EndRegex
        {
            get 
            {
                // Lazily captures at least one character, then the lazy \^+? takes one caret; for
                // "2^ rest" group 1 is "2".
                return @"(.+?)\^+?";
            }
        }
        public string StartGlyph
        {
            get
            {
                return "^";
            }
        }
        public string EndGlyph
        {
            get
            {
                return "^";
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
                return "sup";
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
                var res = new SuperscriptBlock();
                return res;
            }
        }
        public bool BlockMatchNode(HtmlNode node)
        {
            // Matches only the sup element name, compared ignoring case.
            return String.Equals(node.Name, TagName, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
