/*
 * Converts between wiki tables with "|"-separated cells and HTML table, tr and td elements. The
 * table, row and cell levels each get a tag name and tag strings. The cell name is virtual so that
 * TableHeaderState can use th instead of td. BlockMatchNode looks at the first cell of the first
 * row, which tells header tables from data tables. FillParamFromNode does nothing, so Param stays
 * unset.
 */
using System;
using HtmlAgilityPack;
using HtmlJiraConvert.Blocks;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.States
{
    internal class TableState : BlockBase, IState
    {
        public virtual string StartRegex
        {
            // A row starts with one pipe followed by a non-pipe character, so a "||" header row
            // does not match here.
            get { return @"^\|[^\|]+"; }
        }

        public virtual string EndRegex
        {
            // Captures lazily up to the next pipe, and the captured text may be empty.
            get {return @"(.*?)\|"; }
        }

		public virtual string StartGlyph {
			get { return "|"; }
		}

		public virtual string EndGlyph {
			get { return "|"; }
		}

		public virtual string StartTag
		{
			get { return "<" + TagName + ">"; }
		}

        public string TagName
        {
            get { return "table"; }
        }

        public string EndTag
        {
            get { return "</" + TagName + ">"; }
        }

        public string BaseUrl { get; set; }

        public bool HasContent
        {
            get { return true; }
        }

        /// <summary>
        /// Forwards to the virtual CopyInstance, so a subclass gets copies of its own type.
        /// </summary>
        public IBlock Instance
        {
            get { return CopyInstance; }
        }

        public virtual IState CopyInstance => new TableState();
        public string Param { get; set; }

        public bool TransformContent
        {
            get { return true; }
        }

        public string Body { get; set; }
        public int StartRegexpGroupItrationIndex
        {
            get {return 1;}
        }

        public void FillParamFromNode(HtmlNode node)
        {
        }

        /// <summary>
        /// Matches by structure: the first row's first cell must use ContentTagName, so td and th
        /// tables are told apart. Text nodes such as whitespace are skipped; a table or row with
        /// no element children does not match.
        /// </summary>
        public bool BlockMatchNode(HtmlNode node)
        {
            if (!string.Equals(node.Name, TagName, StringComparison.CurrentCultureIgnoreCase))
                return false;

            var first = FirstElement(node);
            if (first == null)
                return false;

            // Without tbody, the first element is already the row. For example, table > tr > th
            // matches only when ContentTagName is th.
            if (string.Equals(first.Name, LineTagName, StringComparison.InvariantCultureIgnoreCase))
                return CheckContentNode(first);

            // <tbody> is _sometimes_ present between the top-level <table> tag and the first <tr> tags.
            var row = FirstElement(first);
            // Only one wrapper level is looked through, and the wrapper's first element must
            // itself be a tr.
            return row != null
                    && string.Equals(row.Name, LineTagName, StringComparison.InvariantCultureIgnoreCase)
                    && CheckContentNode(row);
        }

        private bool CheckContentNode(HtmlNode firstChild)
        {
            var cell = FirstElement(firstChild);
            return cell != null && string.Equals(cell.Name, ContentTagName, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Walks the siblings from the first child, skipping text and other non-element nodes, and
        /// returns null when there is no element child.
        /// </summary>
        internal static HtmlNode FirstElement(HtmlNode node)
        {
            var child = node.FirstChild;
            while (child != null && child.NodeType != HtmlNodeType.Element)
                child = child.NextSibling;
            return child;
        }

        public virtual string LineStartRegex
        {
            get { return @"^\|[^\|]+"; }
        }

        public virtual string LineEndRegex
        {
            // A cell ends at the next pipe or at a blank line of two newlines. For example, "a|b"
            // captures "a".
            get { return @"([^\|]+?)(\||\n{2})"; }
        }

        public string LineStartTag
        {
            get { return "<" + LineTagName + ">"; }
        }

        public string LineTagName
        {
            get { return "tr"; }
        }

        public string LineEndTag
        {
            get { return "</" + LineTagName + ">"; }
        }

        public string ContentStartTag
        {
            get { return "<" + ContentTagName + ">"; }
        }

        /// <summary>
        /// Virtual so that header tables can use th; ContentStartTag and ContentEndTag follow this
        /// name.
        /// </summary>
        public virtual string ContentTagName
        {
            get { return "td"; }
        }

        public string ContentEndTag
        {
            get { return "</" + ContentTagName + ">"; }
        }
    }
}
