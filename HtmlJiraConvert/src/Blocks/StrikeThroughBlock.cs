/*
 * Maps Jira strike-through (text between single hyphens) to an HTML del element. There are two
 * regex pairs: the plain ones consume the characters around each hyphen, and the overriding
 * look-assertion variants only check them and leave them unconsumed.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;
using System;

namespace HtmlJiraConvert.Blocks
{
    class StrikeThroughBlock : BlockBase, IBlock
    {
        public string StartRegex
        {
            get 
            {
                // The hyphen must follow a non-word character or the start of the line, so
                // "well-known" opens nothing. For " -done", group 1 is the space and group 2 is
                // "d".
                return @"(\W|^)\-(\w)";
            }
        }

        public override string StartRegexWithPossibleLookAssertions
        {
            get
            {
                // The condition is the same, but the lookahead does not consume the word
                // character, so for " -done" the match is only " -".
                return @"(\W|^)\-(?=\w)";
            }
        }

        public string EndRegex
        {
            get 
            {
                return @"(.*?\w)\-(?:\W|$)";
            }
        }

        public override string EndRegexWithPossibleLookAssertions
        {
            get
            {
                // For "done- y" this matches "done-" and leaves the space, whereas EndRegex would
                // consume it as well.
                return @"(.*?\w)\-(?=\W|$)";
            }
        }
        public string StartGlyph
        {
            get
            {
                return "-";
            }
        }
        public string EndGlyph
        {
            get
            {
                return "-";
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
                return "del";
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
                var res = new StrikeThroughBlock();
                return res;
            }
        }
        public bool BlockMatchNode(HtmlNode node)
        {
            return String.Equals(node.Name, TagName, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
