/*
 * Turns the Jira emoticon "(*)" into an HTML image of star_yellow.png under BaseUrl. HTML nodes
 * are chosen through the inherited EmoticonMatchNode with that file name.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.Blocks
{
    class StarBlock : AbstractImageBlock
    {
        public override string StartRegex
        {
            get
            {
                // The parentheses and the asterisk are all regex metacharacters, so each is
                // escaped; the pattern matches only the three characters "(*)".
                return @"\(\*\)";
            }
        }
        public override string StartGlyph
        {
            get
            {
                return @"(*)";
            }
        }
        #region HTML Properties
        public override string StartTag
        {
            get
            {
                // This is the same image that StarYellowBlock emits, so "(*)" and "(*y)" render
                // identically in HTML.
                return $"<{TagName} class=\"emoticon\" src=\"{BaseUrl}/images/icons/emoticons/star_yellow.png\" height=\"16\" width=\"16\" align=\"absmiddle\" alt=\"\" border=\"0\"/>";
            }
        }
        #endregion
        public override IBlock Instance
        {
            get
            {
                var res = new StarBlock();
                return res;
            }
        }
        public override bool BlockMatchNode(HtmlNode node)
        {
            return EmoticonMatchNode(node, "star_yellow.png");
        }
    }
}
