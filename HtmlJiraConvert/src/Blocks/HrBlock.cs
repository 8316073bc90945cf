/*
 * Converts a run of four or more hyphens into a self-closing hr element and back; the rule has no
 * content.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.Blocks
{
    internal class HrBlock : BlockBase, IBlock
    {
        public string StartRegex
        {
            // Anchored with ^, so the hyphens must begin the text being matched. "-----" matches,
            // but "---" does not.
            get { return @"^-{4,}"; }
        }

        public string EndRegex
        {
            // The end reuses the start pattern. Together with an empty end glyph, an empty end tag
            // and no content, this makes the rule a single marker.
            get { return StartRegex; }
        }

		public string StartGlyph {
			get { return "----"; }
		}

		public string EndGlyph {
			get { return ""; }
		}

		public string StartTag
		{
			get { return "<" + TagName + " />"; }
        }

        public string TagName
        {
            get { return "hr"; }
        }

        public string EndTag
        {
            get { return ""; }
        }

        public string BaseUrl { get; set; }

        public bool HasContent
        {
            get { return false; }
        }

        public IBlock Instance
        {
            get { return new HrBlock(); }
        }

        /// <summary>
        /// Any hr element matches, whatever its attributes.
        /// </summary>
        public bool BlockMatchNode(HtmlNode node)
        {
            return string.Equals(node.Name, TagName, System.StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
