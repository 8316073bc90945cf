/*
 * Maps the wiki glyph "(+)" to the add emoticon image and back.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.Blocks
{
    /// <summary>
    /// (+) add/new/positive
    /// </summary>
    internal class AddBlock : AbstractImageBlock
    {
        public override string StartRegex
        {
            // The parentheses and plus are escaped, so the pattern matches only the literal three
            // characters "(+)".
            get { return @"\(\+\)"; }
        }

        public override string StartGlyph
        {
            get { return "(+)"; }
        }

        public override string StartTag
        {
            get
            {
                // The src is BaseUrl followed by "/images/icons/emoticons/add.png", a 16 by 16
                // image.
                return "<" + TagName + " class=\"emoticon\" src=\"" + BaseUrl +
                    "/images/icons/emoticons/add.png\" height=\"16\" width=\"16\" align=\"absmiddle\" alt=\"\" border=\"0\"/>";
            }
        }

        /// <summary>
        /// A new block is made on each read, so the copy does not carry this block's BaseUrl.
        /// </summary>
        public override IBlock Instance {
            get { return new AddBlock(); }
        }
            

        public override bool BlockMatchNode(HtmlNode node)
        {
            return EmoticonMatchNode(node, "add.png");
        }
    }
}
