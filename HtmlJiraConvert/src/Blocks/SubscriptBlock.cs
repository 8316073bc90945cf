/*
 * Maps Jira subscript (text between tildes) to an HTML sub element. The regex pair finds it in
 * Jira text, and the glyphs hold the single tilde used to write it.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;
using System;

namespace HtmlJiraConvert.Blocks
{
    class SubscriptBlock : BlockBase, IBlock
    {
        public string StartRegex
        {
            get 
            {
                // Matches one or more tildes; it is greedy, so "~~" is taken whole.
                return @"~+";
            }
        }
        public string EndRegex
        {
            get 
            {
                // Lazily captures at least one character, unlike the .*? of the monospace and
                // underline patterns, then the lazy ~+? takes a single tilde; for "2~ x" group 1
                // is "2".
                return @"(.+?)~+?";
            }
        }
        public string StartGlyph
        {
            get
            {
                return "~";
            }
        }
        public string EndGlyph
        {
            get
            {
                return "~";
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
                return "sub";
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
                var res = new SubscriptBlock();
                return res;
            }
        }
        public bool BlockMatchNode(HtmlNode node)
        {
            // Matches only the sub element name, compared ignoring case.
            return String.Equals(node.Name, TagName, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
