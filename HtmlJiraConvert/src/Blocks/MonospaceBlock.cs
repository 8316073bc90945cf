/*
 * Maps Jira monospace markup (text between double braces) to and from an HTML tt element. The
 * regex pair finds the span in Jira text, the glyphs hold the literal braces, and BlockMatchNode
 * picks HTML nodes by name.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;
using System;

namespace HtmlJiraConvert.Blocks
{
    class MonospaceBlock : BlockBase, IBlock
    {
        public string StartRegex
        {
            get 
            {
                // A brace that does not form a quantifier is literal in .NET regex, so this
                // matches one or more opening braces; for "{{code}}" it greedily takes "{{".
                return @"{+";
            }
        }
        public string EndRegex
        {
            get 
            {
                // Lazily captures content up to the first pair of closing braces, since the lazy
                // {2,}? stops at two; for "code}} x" group 1 is "code".
                return @"(.*?)}{2,}?";
            }
        }
        public string StartGlyph
        {
            get
            {
                return @"{{";
            }
        }
        public string EndGlyph
        {
            get
            {
                return @"}}";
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
                return "tt";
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
                var res = new MonospaceBlock();
                return res;
            }
        }
        public bool BlockMatchNode(HtmlNode node)
        {
            return String.Equals(node.Name, TagName, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
