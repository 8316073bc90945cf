/*
 * Maps the glyph "(flag)" to the flag emoticon image and back.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.Blocks
{
    internal class FlagBlock : AbstractImageBlock
    {
        public override string StartRegex
        {
            // The parentheses are escaped, so only the literal word "(flag)" matches.
            get { return @"\(flag\)"; }
        }

        public override string StartGlyph
        {
            get { return "(flag)"; }
        }

        public override string StartTag
        {
            get { return "<" + TagName + " class=\"emoticon\" src=\"" + BaseUrl + "/images/icons/emoticons/flag.png\" height=\"16\" width=\"16\" align=\"absmiddle\" alt=\"\" border=\"0\"/>"; }
        }

        public override IBlock Instance
        {
            // Each read makes a new block, and its BaseUrl starts unset.
            get { return new FlagBlock(); }
        }

        /// <summary>
        /// Matches on "/flag.png", which a src ending "/flag_grey.png" does not contain.
        /// </summary>
        public override bool BlockMatchNode(HtmlNode node)
        {
            return EmoticonMatchNode(node, "flag.png");
        }
    }
}
