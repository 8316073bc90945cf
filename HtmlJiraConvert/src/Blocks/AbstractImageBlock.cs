/*
 * Base for the emoticon image blocks. Each subclass supplies the wiki glyph, its escaped regex and
 * an img tag, and this class fixes the rest of the block contract for a self-closing image with no
 * content. EndRegex reuses StartRegex, and the end glyph and end tag are empty, so the image
 * stands alone. Reading HTML goes through EmoticonMatchNode, which each subclass calls with its
 * own image file name.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.Blocks
{
    internal abstract class AbstractImageBlock : BlockBase, IBlock
    {
        private string _baseUrl;

        public abstract string StartRegex { get; }
        public abstract string StartGlyph { get; }
        public abstract string StartTag { get; }
        public abstract IBlock Instance { get;}
        public abstract bool BlockMatchNode(HtmlNode node);

        public string EndRegex
        {
            get { return StartRegex; }
        }

        public string EndGlyph
        {
            get { return string.Empty; }
        }

        public string TagName
        {
            get { return "img"; }
        }

        public string EndTag
        {
            get { return string.Empty; }
        }

        public string BaseUrl
        {
            // Reads pass the stored value through RemoveEndSlash, and every subclass StartTag
            // appends a path beginning with "/" to it.
            get { return _baseUrl.RemoveEndSlash(); }
            set { _baseUrl = value; }
        }

        public bool HasContent
        {
            get { return false; }
        }

        /// <summary>
        /// True only for an img element whose lowercased class is exactly "emoticon" and whose
        /// lowercased src contains "/" plus the file name. For example, src
        /// ".../emoticons/41235weqrewq/add.png" with "add.png" gives true.
        /// </summary>
        protected bool EmoticonMatchNode(HtmlNode node, string emoticonFileName)
        {
            if (!string.Equals(node.Name, TagName, System.StringComparison.CurrentCultureIgnoreCase))
                return false;

            var curNodeClass = node.GetAttributeValue("class", "").ToLower();
            var curNodeSrcAttrStr = node.GetAttributeValue("src", "").ToLower();

            // Sometimes the curNodeSrcAttrStr will contain the emoticon name after some-random-characters-of-known-length: /img/emoticons/41235weqrewq/add.png
            // So let's just match based on end partial string matching - see how this goes...
            if (emoticonFileName.StartsWith("/")) emoticonFileName = emoticonFileName.Substring(1);

            return curNodeClass == "emoticon" && curNodeSrcAttrStr.Contains("/" + emoticonFileName);
        }
    }
}
