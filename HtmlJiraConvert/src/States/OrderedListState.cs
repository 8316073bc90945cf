/*
 * List state for wiki "# " items and HTML ol, with the list marker "#" kept in Param.
 */
using System;
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.States
{
    internal class OrderedListState : ListState
    {
        public override bool BlockMatchNode(HtmlNode node)
        {
            return string.Equals(node.Name, TagName, StringComparison.CurrentCultureIgnoreCase);
        }

        public override string LineStartRegex
        {
            // An item starts with "# " at the start of the input or after a newline, and that
            // newline is part of the match.
            get { return "^# |\\n# "; }
        }

        public override string LineEndRegex
        {
            // Captures one or more characters lazily up to the first newline.
            get { return "(.+?)\\n"; }
        }

		/// <summary>
		/// The copy is a fresh ordered list whose Param is set again by the constructor.
		/// </summary>
		public override IState CopyInstance => new OrderedListState();

		public override string StartTag
		{
			get { return "<" + TagName + ">"; }
		}

		public override string TagName
		{
			get { return "ol"; }
		}

		public override string EndTag
		{
			get { return "</" + TagName + ">"; }
		}

		public OrderedListState()
        {
            // Param holds the wiki marker for this list kind.
            Param = "#";
        }
    }
}
