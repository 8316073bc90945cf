/*
 * Maps the glyph "(i)" to the information emoticon image and back.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.Blocks
{
    /// <summary>
    /// (i) information/background
    /// </summary>
    internal class InformationBlock : AbstractImageBlock
    {
        public override string StartRegex
        {
            // The parentheses are escaped, so only the literal "(i)" matches.
            get { return @"\(i\)"; }
        }

        public override string StartGlyph
        {
            get { return "(i)"; }
        }

		public override string StartTag
		{
            // The image is 16 by 16, with src BaseUrl plus
            // "/images/icons/emoticons/information.png".
            get { return "<" + TagName + " class=\"emoticon\" src=\"" + BaseUrl + "/images/icons/emoticons/information.png\" height=\"16\" width=\"16\" align=\"absmiddle\" alt=\"\" border=\"0\"/>"; }
		}

        public override IBlock Instance
        {
			get { return new InformationBlock(); }
        }


        /// <summary>
        /// Matches img elements of class emoticon whose src contains "/information.png".
        /// </summary>
        public override bool BlockMatchNode(HtmlNode node)
        {
            return EmoticonMatchNode(node, "information.png");
        }
    }
}
