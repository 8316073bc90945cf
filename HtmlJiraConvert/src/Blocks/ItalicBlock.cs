/*
 * Converts between wiki italic "_text_" and the HTML em element, and also accepts i when reading
 * HTML.
 */
using System.Linq;
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.Blocks
{
    internal class ItalicBlock : BlockBase, IBlock
    {
        public string StartRegex
        {
            // An underscore run opens italic only when it does not follow a word character, so identifiers such as "a_b" are left alone.
            get { return @"(?<!\w)_+"; }
        }

        public string EndRegex
        {
            // The capture is lazy up to the next underscore. In "_a_b_" the start regex takes the
            // first underscore and this pattern captures "a", closing at the second.
            get { return @"(.*?)_+?"; }
        }

		public string StartGlyph {
			get { return "_"; }
		}

		public string EndGlyph {
			get { return "_"; }
		}

		public string StartTag
		{
			get { return "<" + TagName + ">"; }
        }

        public string TagName
        {
            get { return "em"; }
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
            // Each read returns a new block, so BaseUrl is not copied.
            get { return new ItalicBlock(); }
        }

        /// <summary>
        /// em comes first as TagName, so output always uses em while both em and i are read as
        /// italic. The array is rebuilt on each read.
        /// </summary>
        private string[] TagAliases => new string [] {
			TagName
			, "i"
		};

        public bool BlockMatchNode(HtmlNode node)
        {
            return TagAliases.Any(ta => string.Equals(node.Name, ta, System.StringComparison.CurrentCultureIgnoreCase));
        }
    }
}
