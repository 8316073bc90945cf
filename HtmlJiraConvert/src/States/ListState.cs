/*
 * Base class shared by the ordered and unordered list states. It fixes the regex for the marker at
 * the start of a line, the glyphs, and the li tags for lines and content. Subclasses supply the
 * list tag, node matching and line regexes.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Blocks;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.States
{
    internal abstract class ListState : BlockBase, ISingleLineState
    {
        public string StartRegex
        {
            get
            {
                // Group 1 is the run of marker characters before the first whitespace, so "#*
                // item" gives "#*". The processor reads its length as the nesting depth and its
                // last character as the item's list type.
                return @"^([\#|\*]+?)\s";
            }
        }

        public string EndRegex
        {
            get
            {
                return @"(.+?)$";
            }
        }

        public abstract string StartTag { get; }

        public abstract string TagName { get; }

        public abstract string EndTag { get; }

        /// <summary>
        /// Param holds the marker run, so StartGlyph rebuilds it with the space that separates it
        /// from the text.
        /// </summary>
        public string StartGlyph { get { return string.Format("{0} ", Param); } }

        public string EndGlyph { get { return ""; } }

        public string BaseUrl { get; set; }

        public bool HasContent
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Delegates to CopyInstance, so each subclass returns a fresh object of its own type.
        /// </summary>
        public IBlock Instance { get { return CopyInstance; } }

        public abstract IState CopyInstance { get; }

        public string Param { get; set; }

        public bool TransformContent
        {
            get
            {
                return true;
            }
        }

        public string Body { get; set; }

        public int StartRegexpGroupItrationIndex
        {
            get
            {
                return 1;
            }
        }

        public void FillParamFromNode(HtmlNode node)
        {

        }

        public string LineStartTag { get { return string.Format("<{0}>", LineTagName); } }

        public string LineTagName { get { return "li"; } }

        public string LineEndTag { get { return string.Format("</{0}>", LineTagName); } }

        public string ContentStartTag { get { return string.Format("<{0}>", ContentTagName); } }

        public string ContentTagName { get { return "li"; } }

        public string ContentEndTag { get { return string.Format("</{0}>", ContentTagName); } }

        public abstract bool BlockMatchNode(HtmlNode node);

        public abstract string LineStartRegex { get; }

        public abstract string LineEndRegex { get; }
    }
}
