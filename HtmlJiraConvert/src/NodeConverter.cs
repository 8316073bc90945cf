/*
 * Walks an HtmlAgilityPack node tree and emits markup text. Each child element is matched against
 * an ordered list of block prototypes, and its converted content is wrapped in that block's start
 * and end glyphs. ConvertNode recurses through the children and hands tables and lists to
 * ProcessTable and ProcessList, which call back into ConvertNode for each cell or item. List
 * nesting is tracked in a per-instance stack, so one converter should walk one tree at a time.
 * Instance writes the base URL onto the shared static prototypes, so it affects every converter in
 * the process until the next call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using HtmlAgilityPack;
using HtmlJiraConvert.Blocks;
using HtmlJiraConvert.Contracts;
using HtmlJiraConvert.States;

namespace HtmlJiraConvert
{
    internal class NodeConverter
    {
        /// <summary>
        /// Order matters here: FindBlock takes the first prototype whose BlockMatchNode accepts a
        /// node, so a broader matcher placed earlier hides any later one that would also match.
        /// These instances are shared by every converter.
        /// </summary>
        private static readonly IBlock[] KnownBlocks =
        {
            new NewLineBlock(),
            new BoldBlock(),
            new ItalicBlock(),
            new UnderlineBlock(),
            new HrBlock(),
            new MonospaceBlock(),
            new StrikeThroughBlock(),
            new SuperscriptBlock(),
            new SubscriptBlock(),
            new CitationBlock(),
            new ColorState(),
            new NoformatState(),
            new PanelState(),
            new WipeContentBlock(),
            new SmileBlock(),
            new SadBlock(),
            new TongueBlock(),
            new BigGrinBlock(),
            new WinkBlock(),
            new ThumbsUpBlock(),
            new ThumbsDownBlock(),
            new InformationBlock(),
            new CheckBlock(),
            new ErrorBlock(),
            new WarningBlock(),
            new AddBlock(),
            new ForbiddenBlock(),
            new HelpBlock(),
            new LightBulbOnBlock(),
            new LightBulbOffBlock(),
            new StarBlock(),
            new StarRedBlock(),
            new StarGreenBlock(),
            new StarBlueBlock(),
            new FlagBlock(),
            new FlagoffBlock(),
            new TableState(),
            new TableHeaderState(),
            new OrderedListState(),
            new UnorderedListState(),
            new ParagraphBlock(),
            new HyperlinkState(),
            new HeadingBlock('1'),
            new HeadingBlock('2'),
            new HeadingBlock('3'),
            new HeadingBlock('4'),
            new HeadingBlock('5'),
            new HeadingBlock('6'),
            new ImageState()
        };

        private readonly string _baseUrl;
        /// <summary>
        /// Holds the trimmed start glyphs of the lists being processed, with the innermost on top.
        /// ProcessList pushes on entry and pops on exit, so the stack is empty between top-level
        /// lists.
        /// </summary>
        private readonly Stack<string> _listGlyphs = new Stack<string>();

        public NodeConverter(string baseUrl)
        {
            _baseUrl = baseUrl;
        }

        /// <summary>
        /// The prototypes are static, so the BaseUrl set here applies to all converters until
        /// Instance is called again with another value.
        /// </summary>
        public static NodeConverter Instance(string baseUrl)
        {
            foreach (var knownBlock in KnownBlocks)
            {
                knownBlock.BaseUrl = baseUrl;
            }

            return new NodeConverter(baseUrl);
        }

        /// <summary>
        /// A text node returns its text unchanged. For an element, only its children are emitted,
        /// so the element's own glyphs come from its caller. A child with no matching block
        /// contributes its converted children without any glyphs.
        /// </summary>
        public string ConvertNode(HtmlNode node)
        {
            if (node.Name == "#text")
            {
                return node.InnerText;
            }

            var builder = new Builder();
            foreach (var childNode in node.ChildNodes)
            {
                // if child node is table
                var cb = FindBlock(childNode);

                if (cb is TableState)
                {
                    // LastLine is the last appended piece, not the last physical line. If that
                    // piece did not end with CRLF, a break is added so the table starts on its own
                    // line.
                    var lastLine = builder.LastLine;

                    if (!string.IsNullOrEmpty(lastLine) && !lastLine.EndsWith("\r\n"))
                    {
                        builder.Append("\r\n");
                    }

                    builder.Append(ProcessTable(childNode, (TableState) cb));
                }
                else if (cb is ListState)
                {
                    // Lists, like paragraphs below, are also started on a fresh line.
                    AddExtraLineBreakIfNedded(builder);
                    builder.AppendList(ProcessList(childNode, (ListState) cb));
                }
                else
                {
                    if (cb is ParagraphBlock)
                    {
                        AddExtraLineBreakIfNedded(builder);
                    }

                    // A block that is not a state always has its children converted recursively. A
                    // state may instead ask for the raw inner HTML to be copied as is.
                    var needTodTransformInternalContent = true;

                    if (cb is IState state)
                    {
                        state.FillParamFromNode(childNode);
                        needTodTransformInternalContent = state.TransformContent;
                    }

                    // An element with empty text whose block expects content is dropped entirely,
                    // glyphs included. p and a are exempt, so an empty paragraph or an empty link
                    // still emits its glyphs.
                    if ((string.IsNullOrEmpty(childNode.InnerText) && cb != null && cb.HasContent)
                        && (cb?.TagName != "p") && (cb?.TagName != "a"))
                    {
                        continue;
                    }

                    // When the child is unmatched, cb is null, and Builder ignores the resulting
                    // null glyphs.
                    builder.Append(cb?.StartGlyph);

                    // A block without content emits only its glyphs. An unmatched element (null
                    // block) still has its children converted.
                    if (cb?.HasContent ?? true)
                        builder.Append(needTodTransformInternalContent
                            ? ConvertNode(childNode)
                            : childNode.InnerHtml);

                    builder.Append(cb?.EndGlyph);
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Shared by the list and paragraph paths. It applies the same check the table path uses.
        /// </summary>
        private static void AddExtraLineBreakIfNedded(Builder builder)
        {
            var lastLine = builder.LastLine;
            if (!string.IsNullOrEmpty(lastLine) && !lastLine.EndsWith("\r\n"))
            {
                builder.Append("\r\n");
            }
        }

        /// <summary>
        /// Each item is prefixed with the glyphs of every enclosing list, outermost first, by
        /// reversing the stack. For a list processed while another list's glyph is on the stack,
        /// the prefix is the outer glyph followed by the inner one, then a space.
        /// </summary>
        private string ProcessList(HtmlNode listNode, ListState block)
        {
            var outputBuilder = new StringBuilder();
            _listGlyphs.Push(block.StartGlyph.Trim());
            var lastChild = listNode.ChildNodes.LastOrDefault();
            foreach (var li in listNode.ChildNodes)
            {
                // The item is converted before its prefix is written. A nested list inside the
                // item recurses through ConvertNode and ProcessList while this list's glyph is
                // still on the stack.
                var content = ConvertNode(li);
                // An item that begins with a nested list gets no prefix of its own, because the
                // nested list writes fully prefixed lines. An item with no children gets no prefix
                // either.
                if (li.FirstChild != null && !(FindBlock(li.FirstChild) is ListState))
                {
                    outputBuilder.Append(string.Concat(_listGlyphs.Reverse()));
                    outputBuilder.Append(" ");
                }

                outputBuilder.Append(content);

                // Add '\r\n' to all list items but the last one of a list inside a table cell
                if (!(li == lastChild &&
                      listNode.ParentNode?.Name.ToUpper() == "TD" &&
                      li.NextSibling == null))
                {
                    outputBuilder.Append("\r\n");
                }
            }

            _listGlyphs.Pop();

            var output = outputBuilder.ToString();
            // A non-empty stack after the pop means this list sits inside another list's item.
            // Surrounding whitespace and the final CRLF are trimmed, so these lines join the outer
            // item's content, and the outer item's CRLF ends the last line.
            if (_listGlyphs.Any())
            {
                output = output.Trim();
            }

            return output;
        }

        /// <summary>
        /// Emits one line per row: the block's start glyph, then each cell's converted content
        /// followed by the end glyph, then CRLF.
        /// </summary>
        private string ProcessTable(HtmlNode tableNode, TableState block)
        {
            var outputBuilder = new StringBuilder();

            var parentNode = tableNode.ChildNodes;
            // When the first element returned by FirstElement is not a row (for example a tbody
            // wrapper), rows are read from that element's children instead. Only this one wrapper
            // level is descended.
            var firstElement = TableState.FirstElement(tableNode);
            if (firstElement != null && !string.Equals(firstElement.Name, block.LineTagName, StringComparison.InvariantCultureIgnoreCase))
            {
                parentNode = firstElement.ChildNodes;
            }


            foreach (var line in parentNode)
            {
                // Rows without children, such as whitespace text nodes between rows, are skipped.
                if (line.ChildNodes.Any())
                {
                    outputBuilder.Append(block.StartGlyph);

                    // Only element children count as cells, so whitespace text between cells is
                    // ignored.
                    foreach (var childNode in line.ChildNodes.Where(n => n.NodeType == HtmlNodeType.Element))
                    {
                        // An empty cell is written as a single space, so adjacent end glyphs stay
                        // separated.
                        if (string.IsNullOrEmpty(ConvertNode(childNode)))
                        {
                            outputBuilder.Append(' ');
                        }
                        else
                        {
                            outputBuilder.Append(ConvertNode(childNode));
                        }

                        outputBuilder.Append(block.EndGlyph);
                    }

                    outputBuilder.Append("\r\n");

                    // Only the first emitted row uses the header glyphs. Later rows switch to a
                    // plain TableState.
                    if (block is TableHeaderState)
                    {
                        block = new TableState();
                    }
                }
            }

            return outputBuilder.ToString();
        }

        /// <summary>
        /// Returns the Instance of the first prototype in KnownBlocks that matches, or null when
        /// none does. Callers treat null as content without glyphs.
        /// </summary>
        private IBlock FindBlock(HtmlNode node)
        {
            var foundKnownBlocks =
                KnownBlocks.Where(kb => kb.BlockMatchNode(node)).ToArray();

            if (!foundKnownBlocks.Any())
            {
                return null;
            }

            var block = foundKnownBlocks.First().Instance;

            return block;
        }

        /// <summary>
        /// Collects the output and also keeps each appended piece, so LastLine can inspect the most
        /// recent one. Null pieces are skipped and leave LastLine unchanged.
        /// </summary>
        private class Builder
        {
            private readonly StringBuilder _stringBuilder = new StringBuilder();
            private readonly List<string> _strings = new List<string>();
            private bool _lastItemIsList;

            private void InternalAppend(string s)
            {
                if (s != null)
                {
                    _strings.Add(s);
                    _stringBuilder.Append(s);
                }
            }

            internal void Append(string s)
            {
                InternalAppend(s);
                _lastItemIsList = false;
            }

            internal void AppendList(string s)
            {
                InternalAppend(s);
                _lastItemIsList = true;
            }

            /// <summary>
            /// Empty when nothing has been appended yet, which the line-break checks treat as "no
            /// break needed".
            /// </summary>
            internal string LastLine => _strings.LastOrDefault() ?? string.Empty;

            public override string ToString()
            {
                return _stringBuilder.ToString();
            }
        }
    }
}
