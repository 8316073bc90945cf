/*
 * Turns the Jira emoticon "(n)" into an HTML image of thumbs_down.png under BaseUrl. HTML nodes
 * are chosen through the inherited EmoticonMatchNode with that file name.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.Blocks
{
    class ThumbsDownBlock : AbstractImageBlock
    {
        public override string StartRegex
        {
            get
            {
                // Only the parentheses need escaping; the n is literal.
                return @"\(n\)";
            }
        }
        public override string StartGlyph
        {
            get
            {
                return @"(n)";
            }
        }
        #region HTML Properties
        public override string StartTag
        {
            get
            {
                return $"<{TagName} class=\"emoticon\" src=\"{BaseUrl}/images/icons/emoticons/thumbs_down.png\" height=\"16\" width=\"16\" align=\"absmiddle\" alt=\"\" border=\"0\"/>";
            }
        }
        #endregion
        public override IBlock Instance
        {
            get
            {
                // Returns a fresh object on each call, so BaseUrl must be assigned again on it.
                var res = new ThumbsDownBlock();
                return res;
            }
        }
        public override bool BlockMatchNode(HtmlNode node)
        {
            return EmoticonMatchNode(node, "thumbs_down.png");
        }
    }
}
