/*
 * Maps the glyph "(?)" to the help_16 emoticon image and back.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.Blocks
{
    /// <summary>
    /// (?) help_16
    /// </summary>
    internal class HelpBlock : AbstractImageBlock
    {
        public override string StartRegex
        {
            // The question mark is escaped, so the pattern matches the literal "(?)" and does not
            // form a regex group.
            get { return @"\(\?\)"; }
        }

        public override string StartGlyph
        {
            get { return "(?)"; }
        }

        public override string StartTag
        {
            // The image is 16 by 16, with src BaseUrl plus "/images/icons/emoticons/help_16.png".
            get { return "<" + TagName + " class=\"emoticon\" src=\"" + BaseUrl + "/images/icons/emoticons/help_16.png\" height=\"16\" width=\"16\" align=\"absmiddle\" alt=\"\" border=\"0\"/>"; }
        }

        public override IBlock Instance
        {
            get { return new HelpBlock(); }
        }


        /// <summary>
        /// Matches img elements of class emoticon whose src contains "/help_16.png".
        /// </summary>
        public override bool BlockMatchNode(HtmlNode node)
        {
            return EmoticonMatchNode(node, "help_16.png");
        }
    }
}
