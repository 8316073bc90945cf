/*
 * Matches an HTML div whose class attribute is "panelheader" while writing no markup of its own.
 * Both regexes are null, and every glyph, tag and the tag name are empty strings.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;
using System;

namespace HtmlJiraConvert.Blocks
{
    class WipeContentBlock : BlockBase, IBlock
    {
        public string StartRegex
        {
            get 
            {
                // Returns null rather than a pattern, so the block defines no way to be found in
                // Jira text.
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
                return "";
            }
        }
        public string StartTag
        {
            get 
            {
                return "";
            }
        }
        public string TagName
        {
            get 
            {
                return "";
            }
        }
        public string EndTag
        {
            get
            {
                return "";
            }
        }
        public string BaseUrl
        {
            set; 
            get;
        }
        public bool HasContent
        {
            // False, so the block declares no content of its own.
            get { return false; }
        }
        public IBlock Instance
        {
            get {
                var res = new WipeContentBlock();
                return res;
            }
        }
        public bool BlockMatchNode(HtmlNode node)
        {
            // The class is compared as a whole string ignoring case, so "PanelHeader" matches but
            // "panelheader x" does not; a missing class defaults to empty and fails.
            if (String.Equals(node.Name, "div", StringComparison.InvariantCultureIgnoreCase) &&
                String.Equals(node.GetAttributeValue("class", ""), "panelheader", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }
            return false;
        }
    }
}
