/*
 * Represents a line break: a CRLF pair in Jira text corresponds to a self-closing br element in
 * HTML. There is no content and no closing tag, so only the start side carries text.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;
using System;

namespace HtmlJiraConvert.Blocks
{
    class NewLineBlock : BlockBase, IBlock
    {
        #region Jira Properties
        
        public string StartRegex
        {
            get
            {
                // The regex escapes match a carriage return followed by a line feed; a lone LF
                // does not match.
                return @"\r\n";
            }
        }
        public string EndRegex
        {
            get
            {
                // Reuses the start pattern, so the end of a break is the same CRLF.
                return StartRegex;
            }
        }
        public string StartGlyph
        {
            get
            {
                return "\r\n";
            }
        }
        public string EndGlyph
        {
            get
            {
                return "";
            }
        }
        #endregion       
        #region HTML Properties
        public string StartTag
        {
            get
            {
                return $"<{TagName} />";
            }
        }
        public string TagName
        {
            get
            {
                return "br";
            }
        }
        public string EndTag
        {
            get
            {
                return "";
            }
        }
        #endregion
        public string BaseUrl
        {
            set; 
            get;
        }
        public bool HasContent
        {
            // False because a br wraps nothing; the start glyph and the self-closing tag stand
            // alone.
            get { return false; }
        }
        public IBlock Instance
        {
            get
            {
                var res = new NewLineBlock();
                return res;
            }
        }
        public bool BlockMatchNode(HtmlNode node)
        {
            return String.Equals(node.Name, TagName, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
