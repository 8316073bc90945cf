/*
 * One class serves every heading level. The level character passed in fills the regexes, glyphs
 * and tag names, so level '3' gives the glyph "h3. " and the tag h3.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.Blocks
{
    internal class HeadingBlock : BlockBase, IBlock
    {
        private readonly char _level;
		public HeadingBlock (char level)
		{
			_level = level;
		}
						
		public string BaseUrl { get; set; }
		/// <summary>
		/// Matches "h3. " or "H3. " at the start of the input or after a newline, and the newline
		/// is part of the match.
		/// </summary>
		public string StartRegex => $@"(^|\n)[hH]{_level}\.\s";
		/// <summary>
		/// Captures the heading text lazily up to the next newline or the end of the input.
		/// </summary>
		public string EndRegex => @"(.*?)(\n|$)";
		public string StartGlyph => $"h{_level}. ";
		public string EndGlyph => "\r\n"; 
		public string StartTag => $"<{TagName}>";
		public string TagName => $"h{_level}";
		public string EndTag => $"</{ TagName}>";
		public bool HasContent => true;
		/// <summary>
		/// The copy keeps the same level.
		/// </summary>
		public IBlock Instance => new HeadingBlock (_level);

        public bool BlockMatchNode(HtmlNode node)
        {
            return string.Equals(node.Name, TagName, System.StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
