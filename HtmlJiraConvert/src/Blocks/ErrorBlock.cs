/*
 * Maps the glyph "(x)" to the error emoticon image and back.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.Blocks
{
    /// <summary>
    /// (x) error/forbidden/wrong
    /// </summary>
    internal class ErrorBlock : AbstractImageBlock
    {
        public override string StartRegex
        {
            // The parentheses are escaped, so only the literal "(x)" matches.
            get { return @"\(x\)"; }
        }

        public override string StartGlyph
        {
            get { return "(x)"; }
        }

		/// <summary>
		/// The image is 16 by 16 and absmiddle-aligned, with src BaseUrl plus
		/// "/images/icons/emoticons/error.png".
		/// </summary>
		public override string StartTag
		{
            get { return "<" + TagName + " class=\"emoticon\" src=\"" + BaseUrl + "/images/icons/emoticons/error.png\" height=\"16\" width=\"16\" align=\"absmiddle\" alt=\"\" border=\"0\"/>"; }
		}

        public override IBlock Instance
        {
			get { return new ErrorBlock(); }
        }


        /// <summary>
        /// Matches img elements of class emoticon whose src contains "/error.png".
        /// </summary>
        public override bool BlockMatchNode(HtmlNode node)
        {
            return EmoticonMatchNode(node, "error.png");
        }
    }
}
