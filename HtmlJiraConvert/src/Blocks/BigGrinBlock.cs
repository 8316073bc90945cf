/*
 * Maps the glyph ":D" to the big grin emoticon image and back.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.Blocks
{
    internal class BigGrinBlock : AbstractImageBlock
    {
        public override string StartRegex
        {
            // ":D" has no regex metacharacters, so the pattern is the glyph itself and matches
            // wherever those two characters appear.
            get { return @":D"; }
        }

        public override string StartGlyph
        {
            get { return ":D"; }
        }

        public override string StartTag
        {
            get { return "<" + TagName + " class=\"emoticon\" src=\"" + BaseUrl + "/images/icons/emoticons/biggrin.png\" height=\"16\" width=\"16\" align=\"absmiddle\" alt=\"\" border=\"0\"/>"; }
        }

        public override IBlock Instance
        {
            get { return new BigGrinBlock(); }
        }


        /// <summary>
        /// Matches img elements of class emoticon whose src contains "/biggrin.png".
        /// </summary>
        public override bool BlockMatchNode(HtmlNode node)
        {
            return EmoticonMatchNode(node, "biggrin.png");
        }
    }
}
