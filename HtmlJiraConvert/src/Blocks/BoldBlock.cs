/*
 * Converts between wiki bold "*text*" and the HTML b element, and also accepts strong when reading
 * HTML.
 */
using System.Linq;
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.Blocks
{
    internal class BoldBlock : BlockBase, IBlock
    {
        public string StartRegex
        {
            // A run of stars opens bold only when it does not directly follow "(", so a star just
            // after an opening parenthesis is left as text.
            get { return @"(?<!\()\*+"; }
        }

        public string EndRegex
        {
            // The capture is lazy and closes at the next star, so in "*a* and *b*" the first bold
            // captures only "a".
            get { return @"(.*?)\*+?"; }
        }

		public string StartGlyph {
			get { return "*"; }
		}

		public string EndGlyph {
			get { return "*"; }
		}
		
		public string StartTag
		{
			get { return "<" + TagName + ">"; }
        }

        public string TagName
        {
            get { return "b"; }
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
            get { return new BoldBlock(); }
        }

        /// <summary>
        /// Both b and strong count as bold. TagName comes first, and the array is rebuilt on each
        /// read.
        /// </summary>
        private string[] TagAliases => new string[] {
			TagName
			, "strong"
		};

		public bool BlockMatchNode(HtmlNode node)
        {
            return TagAliases.Any(ta => string.Equals(node.Name, ta, System.StringComparison.CurrentCultureIgnoreCase));
        }
    }
}
