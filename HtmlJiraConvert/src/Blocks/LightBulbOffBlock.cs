/*
 * Maps the glyph "(off)" to the plain lightbulb image and back.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.Blocks
{
    internal class LightBulbOffBlock : AbstractImageBlock
    {
        public override string StartRegex
        {
            // The parentheses are escaped, so only the literal "(off)" matches.
            get { return @"\(off\)"; }
        }

        public override string StartGlyph
        {
            get { return "(off)"; }
        }

        public override string StartTag
        {
            // The image is 16 by 16, with src BaseUrl plus
            // "/images/icons/emoticons/lightbulb.png".
            get { return "<" + TagName + " class=\"emoticon\" src=\"" + BaseUrl + "/images/icons/emoticons/lightbulb.png\" height=\"16\" width=\"16\" align=\"absmiddle\" alt=\"\" border=\"0\"/>"; }
        }

        public override IBlock Instance
        {
            get { return new LightBulbOffBlock(); }
        }

        /// <summary>
        /// Matches on "/lightbulb.png", which a src ending "/lightbulb_on.png" does not contain, so
        /// the on and off images are told apart.
        /// </summary>
        public override bool BlockMatchNode(HtmlNode node)
        {
            return EmoticonMatchNode(node, "lightbulb.png");
        }
    }
}
