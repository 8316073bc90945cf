/*
 * Converts between wiki citation "??text??" and the HTML cite element.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.Blocks
{
    class CitationBlock : BlockBase, IBlock
    {
        public string StartRegex
        {
            // A run of question marks opens a citation only at the start of the input or after a
            // whitespace character, and that whitespace is part of the match.
            get { return @"^\?+|\s\?+"; }
        }

        public string EndRegex
        {
            // Needs at least one character of text, then a run of two or more question marks.
            // "a?b??" captures "a?b", because a single "?" does not close the citation.
            get { return @"(.+?)\?{2,}?"; }
        }

		public string StartGlyph {
			get { return "??"; }
		}

		public string EndGlyph {
			get { return "??"; }
		}

		public string StartTag
		{
			get { return "<" + TagName + ">"; }
        }

        public string TagName
        {
            get { return "cite"; }
        }

        public string EndTag
        {
            get { return "</" + TagName + ">"; }
        }

        public string BaseUrl { get; set; }

        public bool HasContent
        {
            get { return true; }
        }

        public IBlock Instance
        {
            get { return new CitationBlock(); }
        }

        /// <summary>
        /// Any cite element matches, and its attributes are not checked.
        /// </summary>
        public bool BlockMatchNode(HtmlNode node)
        {
            return string.Equals(node.Name, TagName, System.StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
