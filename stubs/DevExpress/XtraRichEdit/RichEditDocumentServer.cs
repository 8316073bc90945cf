// Stands in for DevExpress.XtraRichEdit.RichEditDocumentServer: a document held as plain text with one default
// font, read from RTF (its text is kept, its formatting dropped) and written back as simple RTF in that font.
// Its paragraphs and ranges count positions as the real document does: each paragraph mark ("\r\n") is one.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace DevExpress.XtraRichEdit
{
    /// <summary>
    /// Keeps the document as one string and rebuilds its paragraphs and ranges from it on every
    /// call. Private Index turns a document position into a string index, so a paragraph mark
    /// counts as one position although it takes two characters: with Text "ab\r\ncd", position 3 is
    /// index 4. Paragraphs, Delete and RtfText all read and write that one Text field, so a change
    /// made through one of them shows at once in the others.
    /// </summary>
    public class CharacterProperties
    {
        public string FontName { get; set; } = "Verdana";

        public float? FontSize { get; set; } = 10F;
    }

    public class DocumentPosition
    {
        private readonly int _position;

        public DocumentPosition(int position)
        {
            _position = position;
        }

        public int ToInt()
        {
            return _position;
        }
    }

    public class DocumentRange
    {
        public DocumentRange(int start, int length)
        {
            Start = new DocumentPosition(start);
            End = new DocumentPosition(start + length);
        }

        public DocumentPosition Start { get; private set; }

        public DocumentPosition End { get; private set; }
    }

    public class Paragraph
    {
        public Paragraph(DocumentRange range)
        {
            Range = range;
        }

        /// <summary>
        /// The paragraph's text and its closing mark.
        /// </summary>
        public DocumentRange Range { get; private set; }
    }

    public class ParagraphCollection
    {
        private readonly List<Paragraph> _paragraphs;

        public ParagraphCollection(IEnumerable<Paragraph> paragraphs)
        {
            _paragraphs = new List<Paragraph>(paragraphs);
        }

        public int Count
        {
            get { return _paragraphs.Count; }
        }

        public Paragraph this[int index]
        {
            get { return _paragraphs[index]; }
        }
    }

    public class Document
    {
        public Document()
        {
            DefaultCharacterProperties = new CharacterProperties();
            Text = string.Empty;
        }

        public CharacterProperties DefaultCharacterProperties { get; private set; }

        /// <summary>
        /// The document's text; paragraphs end with "\r\n".
        /// </summary>
        internal string Text { get; set; }

        /// <summary>
        /// One paragraph per "\r\n"-separated part of the text, the last one included.
        /// </summary>
        public ParagraphCollection Paragraphs
        {
            get
            {
                var paragraphs = new List<Paragraph>();
                var start = 0;
                foreach (var part in Text.Split(new[] { "\r\n" }, StringSplitOptions.None))
                {
                    paragraphs.Add(new Paragraph(new DocumentRange(start, part.Length + 1)));
                    start += part.Length + 1;
                }
                return new ParagraphCollection(paragraphs);
            }
        }

        public DocumentRange CreateRange(int start, int length)
        {
            return new DocumentRange(start, length);
        }

        public void Delete(DocumentRange range)
        {
            var start = Index(range.Start.ToInt());
            Text = Text.Remove(start, Index(range.End.ToInt()) - start);
        }

        /// <summary>
        /// The index in Text of a document position.
        /// </summary>
        private int Index(int position)
        {
            var index = 0;
            for (var i = 0; i < position && index < Text.Length; i++)
                index += index + 1 < Text.Length && Text[index] == '\r' && Text[index + 1] == '\n' ? 2 : 1;
            return Math.Min(index, Text.Length);
        }
    }

    public class RichEditDocumentServer : IDisposable
    {
        public RichEditDocumentServer()
        {
            Document = new Document();
        }

        public Document Document { get; private set; }

        /// <summary>
        /// The document's text; paragraphs end with "\r\n".
        /// </summary>
        public string Text
        {
            get { return Document.Text; }
            set { Document.Text = value ?? string.Empty; }
        }

        public string RtfText
        {
            get { return RtfConverter.FromPlainText(Text, Document.DefaultCharacterProperties.FontName, Document.DefaultCharacterProperties.FontSize ?? 10F); }
            set { Text = RtfConverter.ToPlainText(value); }
        }

        /// <summary>
        /// Dispose does nothing in this stub, whereas the DevExpress server releases the resources
        /// it holds here.
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Plain conversions between RTF and text used by the stand-in.
    /// </summary>
    public static class RtfConverter
    {
        /// <summary>
        /// The text of an RTF string: control words are dropped, \par and \line become "\r\n", escaped and
        /// \'hh / \uN characters are kept, and font/colour/info groups are skipped. Text that is not RTF is
        /// returned as it is.
        /// </summary>
        public static string ToPlainText(string rtf)
        {
            if (string.IsNullOrEmpty(rtf) || !rtf.TrimStart().StartsWith("{\\rtf", StringComparison.Ordinal))
                return rtf ?? string.Empty;
            var text = new StringBuilder();
            var skipDepth = -1;
            var depth = 0;
            var i = 0;
            while (i < rtf.Length)
            {
                var c = rtf[i];
                if (c == '{')
                {
                    depth++;
                    i++;
                    if (skipDepth < 0 && i + 1 < rtf.Length && rtf[i] == '\\' && rtf[i + 1] == '*')
                        skipDepth = depth;
                    continue;
                }
                if (c == '}')
                {
                    if (depth == skipDepth)
                        skipDepth = -1;
                    depth--;
                    i++;
                    continue;
                }
                if (c == '\\')
                {
                    i++;
                    if (i >= rtf.Length)
                        break;
                    var next = rtf[i];
                    if (next == '\\' || next == '{' || next == '}')
                    {
                        if (skipDepth < 0) text.Append(next);
                        i++;
                        continue;
                    }
                    if (next == '\'' && i + 2 < rtf.Length)
                    {
                        if (skipDepth < 0 && int.TryParse(rtf.Substring(i + 1, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var code))
                            text.Append(Encoding.GetEncoding(1252).GetString(new[] { (byte)code }));
                        i += 3;
                        continue;
                    }
                    var start = i;
                    while (i < rtf.Length && char.IsLetter(rtf[i])) i++;
                    var word = rtf.Substring(start, i - start);
                    var argStart = i;
                    if (i < rtf.Length && (rtf[i] == '-' || char.IsDigit(rtf[i])))
                    {
                        i++;
                        while (i < rtf.Length && char.IsDigit(rtf[i])) i++;
                    }
                    var argument = rtf.Substring(argStart, i - argStart);
                    if (i < rtf.Length && rtf[i] == ' ') i++;
                    if (word.Length == 0)
                    {
                        i++;
                        continue;
                    }
                    if (word == "fonttbl" || word == "colortbl" || word == "stylesheet" || word == "info" || word == "pict")
                    {
                        if (skipDepth < 0) skipDepth = depth;
                        continue;
                    }
                    if (skipDepth >= 0)
                        continue;
                    if (word == "par" || word == "line")
                        text.Append("\r\n");
                    else if (word == "tab")
                        text.Append('\t');
                    else if (word == "u" && int.TryParse(argument, out var unicode))
                    {
                        text.Append((char)(unicode < 0 ? unicode + 65536 : unicode));
                        if (i < rtf.Length && rtf[i] == '?') i++;
                    }
                    continue;
                }
                if (c == '\r' || c == '\n')
                {
                    i++;
                    continue;
                }
                if (skipDepth < 0)
                    text.Append(c);
                i++;
            }
            return text.ToString();
        }

        /// <summary>
        /// Simple RTF of a text in one font; "\r\n" and "\n" become paragraphs.
        /// </summary>
        public static string FromPlainText(string text, string fontName, float fontSizeInPoints)
        {
            var rtf = new StringBuilder("{\\rtf1\\ansi\\ansicpg1252\\deff0{\\fonttbl{\\f0 ");
            rtf.Append(fontName ?? "Verdana").Append(";}}\\f0\\fs").Append(((int)Math.Round(fontSizeInPoints * 2)).ToString(CultureInfo.InvariantCulture)).Append(' ');
            foreach (var c in (text ?? string.Empty).Replace("\r\n", "\n"))
            {
                if (c == '\n') rtf.Append("\\par ");
                else if (c == '\\' || c == '{' || c == '}') rtf.Append('\\').Append(c);
                else if (c > 127) rtf.Append("\\u").Append(((int)(short)c).ToString(CultureInfo.InvariantCulture)).Append('?');
                else rtf.Append(c);
            }
            rtf.Append('}');
            return rtf.ToString();
        }
    }
}
