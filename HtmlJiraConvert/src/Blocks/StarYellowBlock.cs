/*
 * Turns "(*y)" into the star_yellow.png image, the same one that StarBlock produces. Unlike the
 * other emoticon blocks, its BlockMatchNode compares only the node name with the inherited TagName
 * and does not use EmoticonMatchNode with an icon file.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;
using System;

namespace HtmlJiraConvert.Blocks
{
    class StarYellowBlock : AbstractImageBlock
    {
        public override string StartRegex
        {
            get
            {
                // The y marks this as the yellow code; ThumbsUpBlock's "(y)" pattern cannot match
                // it because of the asterisk.
                return @"\(\*y\)";
            }
        }
        public override string StartGlyph
        {
            get
            {
                return @"(*y)";
            }
        }
        #region HTML Properties
        public override string StartTag
        {
            get
            {
                return $"<{TagName} class=\"emoticon\" src=\"{BaseUrl}/images/icons/emoticons/star_yellow.png\" height=\"16\" width=\"16\" align=\"absmiddle\" alt=\"\" border=\"0\"/>";
            }
        }
        #endregion
        public override IBlock Instance
        {
            get
            {
                var res = new StarYellowBlock();
                return res;
            }
        }
		public override bool BlockMatchNode(HtmlNode node)
		{
			// Accepts any node whose name equals TagName, ignoring case, whatever its src.
			return String.Equals(node.Name, TagName, StringComparison.CurrentCultureIgnoreCase);
		}
    }
}
