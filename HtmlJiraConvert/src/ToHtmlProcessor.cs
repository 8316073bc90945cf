/*
 * Converts Jira wiki markup to HTML. The text is first normalised. ProcessString then repeatedly
 * finds the earliest block start with one alternated regex, converts the plain text before it
 * through ProcessNoState, finds the block's end with that state's EndRegex, and wraps the body in
 * the state's tags, converting the body recursively or HTML-encoding it. Table rows go through
 * ProcessTableLine and share one open table until something else interrupts them. ProcessNoState
 * builds list lines into a ListItem tree for ProcessLists and hands other lines to
 * ToHtmlLineProcessor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using HtmlJiraConvert.Contracts;
using HtmlJiraConvert.Exceptions;
using HtmlJiraConvert.States;
using System.Text;

namespace HtmlJiraConvert
{
    internal class ToHtmlProcessor
    {
        /// <summary>
        /// Order decides which state claims a match: the alternation tries states from left to
        /// right, and FirstOrDefault picks the first state whose StartRegex fits. These are shared
        /// prototypes; CopyInstance gives each block its own object, because Param and Body are set
        /// per block.
        /// </summary>
        private static readonly List<IState> KnownStates = new List<IState>
        {
            new TableState(),
            new TableHeaderState(),
            new ColorState(),
            new CodeState(),
            new NoformatState(),
            new PanelState(),
            new HyperlinkState(),
            new ImageState()
        };

        private static readonly List<ISingleLineState> KnownSingleLineStates = new List<ISingleLineState>
        {
            new OrderedListState(),
            new UnorderedListState()
        };

        private readonly string _baseUrl;

        public ToHtmlProcessor(string baseUrl)
        {
            _baseUrl = baseUrl;
        }

        /// <summary>
        /// Rebuilt on every access; the groups of all the states' patterns share one numbering
        /// across the joined regex.
        /// </summary>
        private string KnownStatesStartRegex
        {
            get
            {
                return string.Join("|", KnownStates.Select(kb => kb.StartRegex).ToArray());
            }
        }

        private string KnownSingleLineStatesStartRegex
        {
            get
            {
                return string.Join("|", KnownSingleLineStates.Select(kb => kb.StartRegex).ToArray());
            }
        }

        public string ConvertToHtml(string inputStr)
        {
            var preparedString = JiraInitialPreparations(inputStr);
            return ProcessString(preparedString);
        }

        private string ProcessString(string prepStr)
        {
            var builder = new StringBuilder();
            var minIndex = 0;
            TableState activeTableState = null;

            Match match;
            // Matching on the remaining substring lets ^ fire where the previous block ended, and
            // Multiline lets it also fire after each newline.
            while ((match = Regex.Match(prepStr.Substring(minIndex), KnownStatesStartRegex, RegexOptions.Multiline)).Success)
            {
                var noStateText = prepStr.Substring(minIndex, match.Index);
                if (activeTableState != null && noStateText.Length > 0)
                {
                    builder.Append(activeTableState.EndTag);
                    activeTableState = null;
                }

                builder.Append(ProcessNoState(noStateText));
                minIndex += match.Index;

                // The matched text is tested against each state's own pattern again to find which
                // alternative fired.
                var knownBlock = KnownStates.FirstOrDefault(ks => Regex.IsMatch(match.Value, ks.StartRegex))?.CopyInstance;

                if (knownBlock == null)
                {
                    builder.Append(match.Value);
                    minIndex += match.Length;
                    continue;
                }

                if (knownBlock is TableState state)
                {
                    // Only the first row in a run opens the table element; later rows reuse
                    // activeTableState.
                    if (activeTableState == null)
                    {
                        builder.Append(knownBlock.StartTag);
                    }

                    activeTableState = state;

                    // Table rows are consumed line by line rather than by EndRegex, so the table
                    // stays open until plain text, some other block or the end of text closes it.
                    minIndex += ProcessTableLine(activeTableState, prepStr.Substring(minIndex), builder);

                    continue;
                }

                // Any other block closes the open row and table before it is emitted.
                if (activeTableState != null)
                {
                    builder.Append(activeTableState.LineEndTag);
                    builder.Append(activeTableState.EndTag);
                    activeTableState = null;
                }

                knownBlock.BaseUrl = _baseUrl;

                if (match.Groups.Count > 1)
                {
                    // Only the groups of the alternative that matched succeed. The first
                    // successful group from the state's start index becomes Param; index 0 is the
                    // whole start token.
                    for (var i = knownBlock.StartRegexpGroupItrationIndex; i < match.Groups.Count; i++)
                    {
                        if (!match.Groups[i].Success) continue;
                        knownBlock.Param = match.Groups[i].Value;
                        break;
                    }
                }

                // Singleline lets . cross newlines, so a body can cover several lines.
                var endMatch = Regex.Match(prepStr.Substring(minIndex + match.Length), knownBlock.EndRegex, RegexOptions.Singleline);
                if (!endMatch.Success)
                {
                    // Without an end marker, the start token is kept as literal text and scanning
                    // resumes just after it.
                    builder.Append(match.Value);
                    minIndex += match.Length;
                    continue;
                }

                knownBlock.Body = endMatch.Groups[1].Value;

                // An empty body is dropped unless the state has no content, as with images; an
                // ignored state, such as a link whose target IsWebAddress rejects, falls through
                // to literal output.
                if (!string.IsNullOrEmpty(knownBlock.Body) || !knownBlock.HasContent)
                {
                    if (!knownBlock.Ignore)
                    {
                        builder.Append(knownBlock.StartTag);
                        // Bodies that are transformed are processed recursively, so nested blocks
                        // convert; the others, such as code, are HTML-encoded as they stand.
                        builder.Append(knownBlock.TransformContent ? ProcessString(knownBlock.Body) : WebUtility.HtmlEncode(knownBlock.Body));
                        builder.Append(knownBlock.EndTag);

                        minIndex += match.Length + endMatch.Length;

                        continue;
                    }
                }

                builder.Append(match.Value);
                minIndex += match.Length;
            }

            if (activeTableState != null)
            {
                builder.Append(activeTableState.EndTag);
                activeTableState = null;
            }


            builder.Append(ProcessNoState(prepStr.Substring(minIndex)));

            return builder.ToString();
        }

        /// <summary>
        /// Converts text that has no block markup, one line at a time. Lines that start with # or *
        /// runs are collected into a tree in listItems, and the tree is flushed through
        /// ProcessLists when a non-list line or the end of the text arrives. parentItems[k] holds
        /// the latest item at depth k, which deeper lines attach under.
        /// </summary>
        protected internal string ProcessNoState(string noStateStr)
        {
            var builder = new StringBuilder();

            var lines = noStateStr.Split(new[] { "\n" }, StringSplitOptions.None);

            // Set once a plain line has been written; ProcessLists and the plain-line branches
            // then use it to decide whether to write a br tag first.
            var lineSkip = false;

            var listItems = new List<ListItem>();

            var parentItems = new List<ListItem>();

            // Marker run of the previous list line, such as "##"; its length is the depth that the
            // next line is compared with.
            string activeType = string.Empty;

            foreach (var line in lines)
            {
                Match slMatch = Regex.Match(line, KnownSingleLineStatesStartRegex);

                if (!slMatch.Success)
                {
                    if (listItems.Any())
                    {
                        builder.Append(ProcessLists(listItems, lineSkip));
                    }
                    else
                    {
                        if (lineSkip) builder.Append("<br />");
                    }

                    // The new list drops the flushed tree, so the next list line starts a fresh
                    // top-level list.
                    listItems = new List<ListItem>();

                    builder.Append(new ToHtmlLineProcessor(line, _baseUrl).ToHtml());

                    lineSkip = true;

                    continue;
                }

                var knownBlock = KnownSingleLineStates.FirstOrDefault(ks => Regex.IsMatch(slMatch.Value, ks.StartRegex))?.CopyInstance;

                if (knownBlock == null)
                {
                    builder.Append(ProcessLists(listItems, lineSkip));
                    listItems = new List<ListItem>();

                    if (lineSkip)
                        builder.Append("<br />");

                    builder.Append(new ToHtmlLineProcessor(line, _baseUrl).ToHtml());

                    activeType = string.Empty;
                    parentItems.Clear();
                    continue;
                }

                if (!(knownBlock is ListState))
                {
                    if (lineSkip)
                        builder.Append("<br />");

                    builder.Append(new ToHtmlLineProcessor(line, _baseUrl).ToHtml());

                    activeType = string.Empty;
                    parentItems.Clear();
                    continue;
                }

                var lineTypeString = slMatch.Groups[1].Value;

                var lineContent = new ToHtmlLineProcessor(line.Substring(slMatch.Length), _baseUrl).ToHtml();

                var newItem = new ListItem
                {
                    Content = lineContent,
                    TypeGlyph = lineTypeString.Last()
                };

                var itemsForLine = listItems;

                // For "#* item", lineTypeString is "#*", which gives newLevel 2, glyph '*' and
                // parentType "#", the glyph the parent item must carry.
                var parentType = lineTypeString.Substring(0, lineTypeString.Length - 1);

                var newLevel = lineTypeString.Length;

                var currentLevel = (activeType.Length > 0 ? activeType.Length : 1);

                // Moving to a shallower depth clears the parent slots of the levels being left; if
                // fewer parents are recorded than that depth, the line is reported as malformed.
                for (; currentLevel > newLevel; currentLevel--)
                {
                    if (parentItems.Count >= currentLevel)
                    {
                        parentItems[currentLevel - 1] = null;
                    }
                    else
                    {
                        throw new WrongRichTextDocStructureException(line);
                    }
                }

                var jumpPrevention = 0;
                // Skipped levels get empty placeholder items. After "# d", the line "### e" hangs
                // a blank item under d and puts e inside it, recording d at depth 1 and the
                // placeholder at depth 2.
                for (var i = activeType.Length + 1; i < newLevel; i++)
                {
                    var lpa = itemsForLine.LastOrDefault();
                    if (lpa != null)
                    {
                        UpdateOrInsertToParentItems(parentItems, currentLevel, lpa);
                        itemsForLine = lpa.InnerLists;
                    }

                    var temporalItem = new ListItem { Content = string.Empty, TypeGlyph = lineTypeString.First() };

                    itemsForLine.Add(temporalItem);
                    itemsForLine = temporalItem.InnerLists;

                    UpdateOrInsertToParentItems(parentItems, i, temporalItem);

                    currentLevel++;

                    jumpPrevention++;

                    if (jumpPrevention > 1000)
                    {
                        throw new Exception(string.Format("Endless looping detected. Parsing '{0}'", lineTypeString));
                    }
                }

                jumpPrevention = 0;

                // Looks for the parent at depth newLevel - 1 whose glyph matches the last glyph of
                // parentType; its InnerLists receives the new item. A deeper line takes the last
                // item of the current list as parent, and a line at the same depth reuses
                // parentItems[newLevel - 1]. Top-level lines skip this loop.
                while (parentType.Any() && itemsForLine.Any())
                {
                    ListItem parentItem;

                    if (newLevel > currentLevel)
                    {
                        if (currentLevel > 1 && parentItems[currentLevel - 1] != null)
                        {
                            itemsForLine = parentItems[currentLevel - 1].InnerLists;
                        }

                        parentItem = itemsForLine.Last();

                        UpdateOrInsertToParentItems(parentItems, currentLevel, parentItem);

                        currentLevel++;
                    }
                    else if (newLevel == currentLevel)
                    {
                        if (currentLevel <= 1)
                        {
                            break;
                        }

                        if (parentItems.Count >= currentLevel)
                        {
                            parentItem = parentItems[currentLevel - 1];
                        }
                        else
                        {
                            throw new WrongRichTextDocStructureException(line);
                        }
                    }
                    else
                    {
                        currentLevel--;
                        continue;
                    }

                    if (parentItem == null)
                    {
                        break;
                    }

                    // A parent whose glyph never matches can keep the loop at the same depth until
                    // jumpPrevention throws.
                    if (parentItem.TypeGlyph == parentType.Last())
                    {
                        itemsForLine = parentItem.InnerLists;
                        break;
                    }

                    jumpPrevention++;

                    if (jumpPrevention > 1000)
                    {
                        throw new Exception(string.Format("Endless looping detected. Parsing '{0}'", lineTypeString));
                    }
                }

                itemsForLine.Add(newItem);
                activeType = lineTypeString;
            }

            builder.Append(ProcessLists(listItems, lineSkip));

            return builder.ToString();
        }

        /// <summary>
        /// Pads with nulls so that slot listLevel exists, then appends to it or overwrites it; on
        /// an empty list, level 2 gives [null, null, item]. Callers pass levels from 1 upward, so
        /// slot 0 only ever holds padding.
        /// </summary>
        private static void UpdateOrInsertToParentItems(List<ListItem> parentItems, int listLevel, ListItem listItem)
        {
            while (parentItems.Count < listLevel)
            {
                parentItems.Add(null);
            }

            if (parentItems.Count <= listLevel)
            {
                parentItems.Insert(listLevel, listItem);
            }
            else
            {
                parentItems[listLevel] = listItem;
            }
        }

        /// <summary>
        /// Renders one level of the tree. A new list element from the matching ListState opens
        /// whenever an item's type differs from the previous sibling's, and each item's InnerLists
        /// is rendered inside its li. notFirstLine is passed down, so nested lists get the same br
        /// prefix.
        /// </summary>
        private string ProcessLists(List<ListItem> listItems, bool notFirstLine)
        {
            var builder = new StringBuilder();

            if (listItems.Any())
            {
                if (notFirstLine)
                    builder.Append("<br />");

                var currentType = listItems.First().Type;

                var state = GetStateFromListType(currentType);

                builder.Append(state.StartTag);

                foreach (var liElement in listItems)
                {
                    if (liElement.Type != currentType)
                    {
                        builder.Append(state.EndTag);

                        currentType = liElement.Type;

                        state = GetStateFromListType(currentType);

                        builder.Append(state.StartTag);
                    }

                    builder.Append(state.LineStartTag);

                    builder.Append(liElement.Content);

                    builder.Append(ProcessLists(liElement.InnerLists, notFirstLine));

                    builder.Append(state.LineEndTag);
                }

                builder.Append(state.EndTag);
            }

            return builder.ToString();
        }

        private ListState GetStateFromListType(ListItem.ListType currentType)
        {
            switch (currentType)
            {
                case ListItem.ListType.Ordered:
                    return new OrderedListState();
                case ListItem.ListType.Unordered:
                    return new UnorderedListState();
                default:
                    throw new ArgumentOutOfRangeException("currentType", currentType, null);
            }
        }

        /// <summary>
        /// Emits one table row starting at the row marker and returns how many characters it
        /// consumed, which ProcessString adds to minIndex. Each LineEndRegex match gives a cell in
        /// group 1, which is converted recursively; a captured lone newline ends the row.
        /// </summary>
        private int ProcessTableLine(TableState activeState, string line, StringBuilder builder)
        {
            Match match = null;

            bool sol = false;

            int i = activeState.StartGlyph.Length;

            bool eof = false;

            while ((match = Regex.Match(line.Substring(i), activeState.LineEndRegex)).Success)
            {
                if (!sol)
                {
                    builder.Append(activeState.LineStartTag);
                    sol = true;
                }

                var contentString = match.Groups[1].Value;

                i += match.Length;

                if (contentString != "\n")
                {
                    string processedContent = ProcessString(contentString);

                    builder.Append(activeState.ContentStartTag);

                    builder.Append(processedContent);

                    builder.Append(activeState.ContentEndTag);
                }
                else
                {
                    eof = true;
                    break;
                }
            }

            if (sol)
            {
                builder.Append(activeState.LineEndTag);
            }

            if (line.Length > i)
            {
                if (line.Substring(i, 1) == "\n")
                    i++;
            }

            // When the row ended on a captured newline, the marker's length is taken back off the
            // count.
            return i - (eof ? activeState.StartGlyph.Length : 0);
        }

        /// <summary>
        /// Normalises the input: escaped braces lose their backslash, and the textual escapes \r\n
        /// and \r as well as real CR or CRLF all become \n, so the line split sees a single
        /// separator. Tabs become four spaces, and runs of blank lines shrink. Pairs are replaced
        /// before lone CRs; otherwise each CRLF would become two newlines.
        /// </summary>
        private string JiraInitialPreparations(string text)
        {
            text = text.Replace("\\{", "{");
            text = text.Replace("\\}", "}");

            text = text.Replace("\\r\\n", "\n");
            text = text.Replace("\\r", "\n");

            text = text.Replace("\r\n", "\n");
            text = text.Replace("\r", "\n");

            text = text.Replace("\t", "    ");

            text = Regex.Replace(text, @"\n{3,}", "\n\n");
            text = Regex.Replace(text, @"\n *\n", "\n\n");

            return text;
        }

        /// <summary>
        /// Node of the list tree: Content is the line's HTML after conversion, InnerLists holds the
        /// nested items, and Type follows TypeGlyph, with '#' ordered and anything else unordered.
        /// </summary>
        private class ListItem
        {
            public string Content { get; set; }

            public List<ListItem> InnerLists { get; } = new List<ListItem>();

            public ListType Type
            {
                get
                {
                    return TypeGlyph == '#' ? ListType.Ordered : ListType.Unordered;
                }
            }

            public char TypeGlyph { get; set; }

            public enum ListType
            {
                Ordered,
                Unordered
            }
        }
    }
}
