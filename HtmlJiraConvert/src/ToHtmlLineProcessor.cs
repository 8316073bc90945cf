/*
 * Converts one line of markup to HTML. It repeatedly finds the earliest start pattern of any known
 * inline block, then searches for that block's end pattern, and wraps the content between them in
 * the block's HTML tags. Content is converted recursively, so nested markup becomes nested tags.
 * Start text with no valid end is copied through literally, and blocks without content are
 * replaced by their start tag alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using HtmlJiraConvert.Blocks;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert
{
    internal class ToHtmlLineProcessor
    {
        /// <summary>
        /// Order matters: a match is assigned to the first block whose StartRegex matches the
        /// matched text, so when two patterns accept the same text, the earlier entry wins.
        /// </summary>
        private static readonly List<IBlock> KnownBlocks = new List<IBlock>
        {
            new HrBlock(),
            new BoldBlock(),
            new ItalicBlock(),
            new MonospaceBlock(),
            new SuperscriptBlock(),
            new SubscriptBlock(),
            new CitationBlock(),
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
            new StarYellowBlock(),
            new StarRedBlock(),
            new StarGreenBlock(),
            new StarBlueBlock(),
            new FlagBlock(),
            new FlagoffBlock(),
            new StrikeThroughBlock(),
            new CitationBlock(),
            new UnderlineBlock(),
            new HeadingBlock('1'),
            new HeadingBlock('2'),
            new HeadingBlock('3'),
            new HeadingBlock('4'),
            new HeadingBlock('5'),
            new HeadingBlock('6')
        };

        private readonly string _line;
        private readonly string _baseUrl;

        public ToHtmlLineProcessor(string line, string baseUrl)
        {
            _line = line;
            _baseUrl = baseUrl;
        }

        /// <summary>
        /// Joins all start patterns into one alternation. The regex engine takes the leftmost match
        /// and, at each position, tries the alternatives in list order. The string is rebuilt on
        /// every access.
        /// </summary>
        private string KnownBlocksStartRegex
            => string.Join("|", KnownBlocks.Select(kb => kb.StartRegex).ToArray());

        private string ConvertString(string line)
        {
            var offset = 0;
            var builder = new StringBuilder();
            Match match;
            // offset counts how much of the line has been consumed. Each pass searches only the
            // rest of the line, copies the text before the match and then advances offset.
            while ((match = Regex.Match(line.Substring(offset), KnownBlocksStartRegex)).Success)
            {
                builder.Append(line.Substring(offset, match.Index));
                var block = KnownBlocks.FirstOrDefault(kb => Regex.IsMatch(match.Value, kb.StartRegex))?.Instance;
                if (block == null)
                {
                    builder.Append(match.Value);
                    offset += match.Index + match.Length;
                    continue;
                }

                // Some blocks supply a stricter start pattern with look-around context. The match
                // is redone with that pattern, so Index and Length below come from it.
                if (!string.IsNullOrEmpty(block.StartRegexWithPossibleLookAssertions))
                {
                    match = Regex.Match(line.Substring(offset), block.StartRegexWithPossibleLookAssertions);
                }

                block.BaseUrl = _baseUrl;

                if (!block.HasContent)
                {
                    builder.Append(block.StartTag);
                    offset += match.Index + match.Length;
                    continue;
                }

                // The end pattern is searched only in the text just after the start match, and its
                // group 1 must capture the enclosed content.
                var endRegex =
                    string.IsNullOrEmpty(block.EndRegexWithPossibleLookAssertions)
                        ? block.EndRegex
                        : block.EndRegexWithPossibleLookAssertions;
                var endMatch = Regex.Match(line.Substring(offset + match.Index + match.Length), endRegex);
                // A start with no end, or with empty content, is not treated as a block. The start
                // text is copied literally and scanning resumes after it.
                if (endMatch.Success && endMatch.Groups[1].Value.Any())
                {
                    // The start match may include context before the glyph, and that leading part
                    // is kept as plain text. For a three-character match with a one-character
                    // StartGlyph, the first two characters are written before the tag.
                    builder.Append(match.Value.Substring(0, Math.Max(0, match.Value.Length - block.StartGlyph.Length)));
                    builder.Append(block.StartTag);
                    builder.Append(ConvertString(endMatch.Groups[1].Value));
                    builder.Append(block.EndTag);
                    // Moves offset past both the start match and the whole end match.
                    offset += match.Index + match.Length + endMatch.Length;
                    continue;
                }

                builder.Append(match.Value);
                offset += match.Index + match.Length;
            }

            // Copies whatever text follows the last processed match.
            builder.Append(line.Substring(offset));

            return builder.ToString();
        }


        public string ToHtml()
        {
            return ConvertString(_line);
        }
    }
}
