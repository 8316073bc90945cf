/*
 * Turns the Jira emoticon ":(" into an HTML image of sad.png under BaseUrl. HTML nodes are chosen
 * by passing that file name to the inherited EmoticonMatchNode.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.Blocks
{
    class SadBlock : AbstractImageBlock
    {
        public override string StartRegex
        {
            get
            {
                // The parenthesis is a regex metacharacter, so it is escaped here, while
                // StartGlyph holds the plain text.
                return @":\(";
            }
        }
        public override string StartGlyph
        {
            get
            {
                return @":(";
            }
        }
        #region HTML Properties
        public override string StartTag
        {
            get
            {
                return $"<{TagName} class=\"emoticon\" src=\"{BaseUrl}/images/icons/emoticons/sad.png\" height=\"16\" width=\"16\" align=\"absmiddle\" alt=\"\" border=\"0\"/>";
            }
        }
        #endregion
        public override IBlock Instance
        {
            get
            {
                // Returns a fresh object on each call, so BaseUrl must be set again on it.
                var res = new SadBlock();
                return res;
            }
        }
        public override bool BlockMatchNode(HtmlNode node)
        {
            return EmoticonMatchNode(node, "sad.png");
        }
    }
}
