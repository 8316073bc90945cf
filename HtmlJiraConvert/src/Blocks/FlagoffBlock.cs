/*
 * Maps the glyph "(flagoff)" to the grey flag image and back; the file name flag_grey.png differs
 * from the glyph word.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.Blocks
{
    internal class FlagoffBlock : AbstractImageBlock
    {
        public override string StartRegex
        {
            get { return @"\(flagoff\)"; }
        }

        public override string StartGlyph
        {
            get { return "(flagoff)"; }
        }

        public override string StartTag
        {
            get { return "<" + TagName + " class=\"emoticon\" src=\"" + BaseUrl + "/images/icons/emoticons/flag_grey.png\" height=\"16\" width=\"16\" align=\"absmiddle\" alt=\"\" border=\"0\"/>"; }
        }

        public override IBlock Instance
        {
            get { return new FlagoffBlock(); }
        }


        public override bool BlockMatchNode(HtmlNode node)
        {
            // Matching uses "/" plus the file name, so this block and FlagBlock never claim each
            // other's image: "/flag.png" and "/flag_grey.png" are not substrings of one another.
            return EmoticonMatchNode(node, "flag_grey.png");
        }

    }
}
