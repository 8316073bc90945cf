/*
 * Turns the Jira emoticon "(*r)" into an HTML image of star_red.png under BaseUrl. HTML nodes are
 * chosen through the inherited EmoticonMatchNode with that file name.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.Blocks
{
    class StarRedBlock : AbstractImageBlock
    {
        public override string StartRegex
        {
            get
            {
                // The parentheses and the asterisk are escaped, and the r distinguishes this from
                // the other star codes.
                return @"\(\*r\)";
            }
        }
        public override string StartGlyph
        {
            get
            {
                return @"(*r)";
            }
        }
        #region HTML Properties
        public override string StartTag
        {
            get
            {
                return $"<{TagName} class=\"emoticon\" src=\"{BaseUrl}/images/icons/emoticons/star_red.png\" height=\"16\" width=\"16\" align=\"absmiddle\" alt=\"\" border=\"0\"/>";
            }
        }
        #endregion
        public override IBlock Instance
        {
            get
            {
                // Returns a fresh object on each call, so any BaseUrl set on an earlier instance
                // does not carry over.
                var res = new StarRedBlock();
                return res;
            }
        }
        public override bool BlockMatchNode(HtmlNode node)
        {
            return EmoticonMatchNode(node, "star_red.png");
        }
    }
}
