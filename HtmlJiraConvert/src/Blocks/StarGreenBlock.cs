/*
 * Turns the Jira emoticon "(*g)" into an HTML image of star_green.png under BaseUrl. HTML nodes
 * are chosen through the inherited EmoticonMatchNode with that file name.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.Blocks
{
    class StarGreenBlock : AbstractImageBlock
    {
        public override string StartRegex
        {
            get
            {
                // The parentheses and the asterisk are escaped, and the g distinguishes this from
                // the other star codes.
                return @"\(\*g\)";
            }
        }
        public override string StartGlyph
        {
            get
            {
                return @"(*g)";
            }
        }
        #region HTML Properties
        public override string StartTag
        {
            get
            {
                // BaseUrl is inserted as is, so with root R the src is
                // R/images/icons/emoticons/star_green.png.
                return $"<{TagName} class=\"emoticon\" src=\"{BaseUrl}/images/icons/emoticons/star_green.png\" height=\"16\" width=\"16\" align=\"absmiddle\" alt=\"\" border=\"0\"/>";
            }
        }
        #endregion
        public override IBlock Instance
        {
            get
            {
                var res = new StarGreenBlock();
                return res;
            }
        }
        public override bool BlockMatchNode(HtmlNode node)
        {
            return EmoticonMatchNode(node, "star_green.png");
        }
    }
}
