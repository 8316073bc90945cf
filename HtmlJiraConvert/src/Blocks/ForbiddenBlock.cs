/*
 * Maps the glyph "(-)" to the forbidden emoticon image and back.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.Blocks
{
    internal class ForbiddenBlock : AbstractImageBlock
    {
        public override string StartRegex
        {
            // The parentheses are escaped, and the hyphen is literal outside a character class.
            get { return @"\(-\)"; }
        }

        public override string StartGlyph
        {
            get { return "(-)"; }
        }

        public override string StartTag
        {
            get { return "<" + TagName + " class=\"emoticon\" src=\"" + BaseUrl + "/images/icons/emoticons/forbidden.png\" height=\"16\" width=\"16\" align=\"absmiddle\" alt=\"\" border=\"0\"/>"; }
        }

        public override IBlock Instance
        {
            // Each read makes a new block, so BaseUrl is not copied.
            get { return new ForbiddenBlock(); }
        }


        /// <summary>
        /// Matches img elements of class emoticon whose src contains "/forbidden.png".
        /// </summary>
        public override bool BlockMatchNode(HtmlNode node)
        {
            return EmoticonMatchNode(node, "forbidden.png");
        }
    }
}
