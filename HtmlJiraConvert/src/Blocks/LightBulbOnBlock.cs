/*
 * Maps the glyph "(on)" to the lit lightbulb image and back.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.Blocks
{
    internal class LightBulbOnBlock : AbstractImageBlock
    {
        public override string StartRegex
        {
            // The parentheses are escaped, so only the literal "(on)" matches.
            get { return @"\(on\)"; }
        }

        public override string StartGlyph
        {
            get { return "(on)"; }
        }

        public override string StartTag
        {
            // The image is 16 by 16, with src BaseUrl plus
            // "/images/icons/emoticons/lightbulb_on.png".
            get { return "<" + TagName + " class=\"emoticon\" src=\"" + BaseUrl + "/images/icons/emoticons/lightbulb_on.png\" height=\"16\" width=\"16\" align=\"absmiddle\" alt=\"\" border=\"0\"/>"; }
        }

        public override IBlock Instance
        {
            get { return new LightBulbOnBlock(); }
        }

        public override bool BlockMatchNode(HtmlNode node)
        {
            // Matches img elements of class emoticon whose src contains "/lightbulb_on.png".
            return EmoticonMatchNode(node, "lightbulb_on.png");
        }
    }
}
