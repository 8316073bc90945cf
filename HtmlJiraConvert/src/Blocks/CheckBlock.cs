/*
 * Maps the glyph "(/)" to the check emoticon image and back.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.Blocks
{
    /// <summary>
    /// (/) check/tick/approve
    /// </summary>
    internal class CheckBlock : AbstractImageBlock
    {
        public override string StartRegex
        {
            // Both parentheses are escaped, and the slash needs no escape in a .NET pattern.
            get { return @"\(/\)"; }
        }

        public override string StartGlyph
        {
            get { return "(/)"; }
        }

		public override string StartTag
		{
            get { return "<" + TagName + " class=\"emoticon\" src=\"" + BaseUrl + "/images/icons/emoticons/check.png\" height=\"16\" width=\"16\" align=\"absmiddle\" alt=\"\" border=\"0\"/>"; }
		}

        /// <summary>
        /// Each read returns a new block, so BaseUrl is not carried over to the copy.
        /// </summary>
        public override IBlock Instance
        {
			get { return new CheckBlock(); }
        }


        /// <summary>
        /// Matches img elements of class emoticon whose src contains "/check.png".
        /// </summary>
        public override bool BlockMatchNode(HtmlNode node)
        {
            return EmoticonMatchNode(node, "check.png");
        }
    }
}
