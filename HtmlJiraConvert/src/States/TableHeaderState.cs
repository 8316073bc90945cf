/*
 * Header-row form of TableState: rows start with "||", cells use th, and the table tag carries an
 * auto width style.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Blocks;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.States
{
    internal class TableHeaderState : TableState, ISingleLineState
    {
        /// <summary>
        /// A row must begin with "||" followed by at least one non-pipe character; both start
        /// regexes share this pattern.
        /// </summary>
        private const string TagStartRe = @"^\|\|[^\|]+";

        public override string StartRegex
        {
            get { return TagStartRe; }
        }

        public override string LineStartRegex
        {
            get { return TagStartRe; }
        }

        public override string LineEndRegex
        {
            // Captures a header cell lazily up to the next "||". For example, "a||" captures "a".
            get { return @"([^\|]+?)\|\|"; }
        }

        public override string StartTag
        {
            get { return "<" + TagName + " style=\"width:auto;\">"; }
        }

        public override string ContentTagName
        {
            get { return "th"; }
        }

        /// <summary>
        /// Overriding the copy keeps Instance returning header tables.
        /// </summary>
        public override IState CopyInstance => new TableHeaderState();

        public override string StartGlyph {
			get { return "||"; }
		}

		public override string EndGlyph {
			get { return "||"; }
		}
    }
}
