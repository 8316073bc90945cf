/*
 * Turns the Jira emoticon ":P" into an HTML image of tongue.png under BaseUrl. HTML nodes are
 * chosen through the inherited EmoticonMatchNode with that file name.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.Blocks
{
    class TongueBlock : AbstractImageBlock
    {
        public override string StartRegex
        {
            get
            {
                // Contains no regex metacharacters, so the pattern is identical to StartGlyph.
                return @":P";
            }
        }
        public override string StartGlyph
        {
            get
            {
                return @":P";
            }
        }
        #region HTML Properties
        public override string StartTag
        {
            get
            {
                return $"<{TagName} class=\"emoticon\" src=\"{BaseUrl}/images/icons/emoticons/tongue.png\" height=\"16\" width=\"16\" align=\"absmiddle\" alt=\"\" border=\"0\"/>";
            }
        }
        #endregion
        public override IBlock Instance
        {
            get
            {
                // Returns a new object, so its BaseUrl starts unset.
                var res = new TongueBlock();
                return res;
            }
        }
        public override bool BlockMatchNode(HtmlNode node)
        {
            return EmoticonMatchNode(node, "tongue.png");
        }
    }
}
