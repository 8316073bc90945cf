/*
 * List state for wiki "* " items and HTML ul, with the list marker "*" kept in Param.
 */
using System;
using HtmlAgilityPack;
using HtmlJiraConvert.Blocks;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.States
{
    internal class UnorderedListState : ListState
    {
        public UnorderedListState()
        {
            // Param holds the wiki marker for this list kind.
            this.Param = "*";
        }

        /// <summary>
        /// The copy is a fresh unordered list whose Param is set again by the constructor.
        /// </summary>
        public override IState CopyInstance => new UnorderedListState();

        public override bool BlockMatchNode(HtmlNode node)
        {
            return string.Equals(node.Name, TagName, StringComparison.CurrentCultureIgnoreCase);
        }

        public override string LineStartRegex
        {
            // Only "* " at the very start of the text opens an item; unlike the ordered list,
            // there is no newline alternative.
            get { return "^\\* "; }
        }

        public override string LineEndRegex
        {
            // Captures at least one character lazily up to the $ anchor.
            get { return "(.+?)$"; }
        }

        public override string StartTag
        {
            get { return "<" + TagName + ">"; }
        }

        public override string TagName
        {
            get { return "ul"; }
        }

        public override string EndTag
        {
            get { return "</" + TagName + ">"; }
        }
    }
}
