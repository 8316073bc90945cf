/*
 * Scans the filter text left to right with one position index, skipping whitespace and choosing a
 * branch by the current character. A quote starts a literal. A digit, or a minus or dot where a
 * value may stand, starts a number. A letter, underscore or '[' starts a word. Anything else must
 * match the operator table. Words go to AddWord, which maps keywords to lexem types and folds "is
 * not", "not in" and "not like" into the lexem before them by rewriting its type and span. An
 * unclosed quote, an unclosed bracket or a character no branch accepts throws an exception that
 * names its offset.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using ZALNETIA.Core.Contracts.Business;

namespace ZALNETIA.Core.Business
{
    /// <summary>
    /// Splits a filter such as "Status = 'Open' and (Id in {1, 2} or DateCreated >= '2020-01-31')"
    /// into the lexems that ExpressionParser reads. Keywords are case-insensitive; quoted literals
    /// keep their quotes (doubled quotes inside stay doubled) because the parser strips them.
    /// </summary>
    public class Lexer : ILexer
    {
        /// <summary>
        /// Matched against the text between the quotes, anchored at both ends, so '2020-01-31' is a
        /// Date but '2020-01-31 x' is plain text.
        /// </summary>
        private static readonly Regex DateRegex = new Regex(@"^\d{4}-\d{2}-\d{2}$", RegexOptions.Compiled);
        /// <summary>
        /// One space, then hours and minutes with no seconds: '2020-01-31 10:15' is a DateTime.
        /// </summary>
        private static readonly Regex DateTimeRegex = new Regex(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}$", RegexOptions.Compiled);
        // ISO form written by the SOAP conditions, e.g. '2020-01-31T10:15:00': read with DateTime.Parse.
        private static readonly Regex IsoDateTimeRegex = new Regex(@"^\d{4}-\d{2}-\d{2}T\d{2}:\d{2}(:\d{2}(\.\d+)?)?$", RegexOptions.Compiled);

        /// <summary>
        /// Operators, longest first so that ">=" is not read as ">" followed by "=".
        /// </summary>
        private static readonly KeyValuePair<string, LexemType>[] Operators =
        {
            new KeyValuePair<string, LexemType>("<>", LexemType.NotEqual),
            new KeyValuePair<string, LexemType>("!=", LexemType.NotEqual),
            new KeyValuePair<string, LexemType>("!~", LexemType.NotContains),
            new KeyValuePair<string, LexemType>(">=", LexemType.GreaterThanOrEqual),
            new KeyValuePair<string, LexemType>("<=", LexemType.LessThanOrEqual),
            new KeyValuePair<string, LexemType>("==", LexemType.Equal),
            new KeyValuePair<string, LexemType>("=", LexemType.Equal),
            new KeyValuePair<string, LexemType>(">", LexemType.GreaterThan),
            new KeyValuePair<string, LexemType>("<", LexemType.LessThan),
            new KeyValuePair<string, LexemType>("~", LexemType.Contains),
            new KeyValuePair<string, LexemType>("(", LexemType.OpenParenthesis),
            new KeyValuePair<string, LexemType>(")", LexemType.CloseParenthesis),
            new KeyValuePair<string, LexemType>("{", LexemType.ArrayOpen),
            new KeyValuePair<string, LexemType>("}", LexemType.ArrayClose),
            new KeyValuePair<string, LexemType>(",", LexemType.ArrayComma)
        };

        /// <summary>
        /// Returns an empty list for null, empty or whitespace-only input; otherwise the lexems are
        /// returned in text order.
        /// </summary>
        public IEnumerable<Lexem> Process(string expr)
        {
            var result = new List<Lexem>();
            if (string.IsNullOrWhiteSpace(expr))
            {
                return result;
            }

            int pos = 0;
            while (pos < expr.Length)
            {
                char c = expr[pos];

                // Whitespace only separates lexems and never becomes one, so "a=1" and "a = 1"
                // give the same lexems.
                if (char.IsWhiteSpace(c))
                {
                    pos++;
                    continue;
                }

                int start = pos;

                // The literal keeps both quotes in its value; GetLiteralType looks inside them to
                // choose Date, DateTime, Value or TypedText.
                if (c == '\'')
                {
                    pos = ReadQuoted(expr, pos);
                    string text = expr.Substring(start, pos - start);
                    result.Add(CreateLexem(GetLiteralType(text), text, start));
                    continue;
                }

                // In "Id = -5" the previous lexem is Equal, so "-5" becomes one Decimal. After a
                // field name or a number the minus is not taken as a sign; since '-' has no
                // operator entry, it then raises the unexpected-symbol error.
                if (char.IsDigit(c) || ((c == '-' || c == '.') && pos + 1 < expr.Length && char.IsDigit(expr[pos + 1]) && IsOperandExpected(result)))
                {
                    pos++;
                    // Every following digit and dot joins the number, e.g. "12.50" is one lexem of
                    // length 5; its form is not checked further here.
                    while (pos < expr.Length && (char.IsDigit(expr[pos]) || expr[pos] == '.'))
                    {
                        pos++;
                    }
                    result.Add(CreateLexem(LexemType.Decimal, expr.Substring(start, pos - start), start));
                    continue;
                }

                // A word starts with a letter or an underscore, while '[' starts a bracketed field
                // name that may hold spaces.
                if (char.IsLetter(c) || c == '_' || c == '[')
                {
                    string word;
                    if (c == '[')
                    {
                        // A bracketed name, e.g. [Custom 1], is a field name without the brackets.
                        int close = expr.IndexOf(']', pos);
                        // IndexOf searches from the opening bracket, so the first ']' after it
                        // ends the name and a name cannot contain ']'.
                        if (close < 0)
                        {
                            throw new Exception(string.Format("A syntax error in the filter at {0}: The closing bracket ']' is absent.", start));
                        }
                        pos = close + 1;
                        // The value drops the brackets but the span covers them: "[Custom 1]" at
                        // offset 0 gives value "Custom 1" (8 characters) with Length 10 and
                        // EndLocation 10.
                        result.Add(CreateLexem(LexemType.FieldName, expr.Substring(start + 1, close - start - 1), start, pos - start));
                        continue;
                    }

                    // Dots stay inside a word, so "Project.Name" is one FieldName; digits may
                    // follow the first character.
                    while (pos < expr.Length && (char.IsLetterOrDigit(expr[pos]) || expr[pos] == '_' || expr[pos] == '.'))
                    {
                        pos++;
                    }
                    word = expr.Substring(start, pos - start);
                    // AddWord decides whether the word is a keyword, a field name or the second
                    // half of a lexem already added.
                    AddWord(result, word, start);
                    continue;
                }

                bool matched = false;
                // The first match wins, so table order decides: at ">=" the two-character entry is
                // tried before ">", giving one GreaterThanOrEqual.
                foreach (var op in Operators)
                {
                    // Compares the operator with the text at pos without a substring; when the
                    // text ends before the operator's last character it does not match, so a
                    // trailing "<" falls through to the one-character entry.
                    if (string.CompareOrdinal(expr, pos, op.Key, 0, op.Key.Length) == 0)
                    {
                        result.Add(CreateLexem(op.Value, op.Key, start));
                        pos += op.Key.Length;
                        matched = true;
                        break;
                    }
                }

                // Reached for characters such as '@', a stray ']' or a minus right after a value.
                if (!matched)
                {
                    throw new Exception(string.Format("A syntax error in the filter at {0}: The symbol '{1}' is unexpected.", start, c));
                }
            }

            return result;
        }

        /// <summary>
        /// Keywords; "not in", "not like" and "is not" become one lexem each, so the parser sees
        /// NotIn, NotContains and IsNot.
        /// </summary>
        private static void AddWord(List<Lexem> result, string word, int start)
        {
            // The lexem emitted just before this word, or null at the start; a merge rewrites it
            // in place instead of adding a new one.
            Lexem prev = result.Count > 0 ? result[result.Count - 1] : null;

            // Keywords are compared in lower invariant case while the lexem keeps the word as
            // typed, so "AND" and "And" both give And.
            switch (word.ToLowerInvariant())
            {
                case "and":
                    result.Add(CreateLexem(LexemType.And, word, start));
                    break;
                case "or":
                    result.Add(CreateLexem(LexemType.Or, word, start));
                    break;
                case "not":
                    // "not" merges with a preceding "is" whatever stands before it: "Status is not
                    // empty" yields FieldName, IsNot, Empty.
                    if (prev != null && prev.Type == LexemType.Is)
                    {
                        // The merged lexem keeps the start of "is" and now ends after "not": "is"
                        // at 7 and "not" at 10 give Length 6 and EndLocation 13.
                        Merge(prev, LexemType.IsNot, start + word.Length);
                    }
                    else
                    {
                        result.Add(CreateLexem(LexemType.Not, word, start));
                    }
                    break;
                case "in":
                    // Merges only when "not" itself follows a field name; in "not (Status in {1})"
                    // the Not and In stay separate lexems.
                    if (prev != null && prev.Type == LexemType.Not && IsAfterOperand(result, result.Count - 1))
                    {
                        Merge(prev, LexemType.NotIn, start + word.Length);
                    }
                    else
                    {
                        result.Add(CreateLexem(LexemType.In, word, start));
                    }
                    break;
                // "like" and "contains" are both the word form of "~".
                case "like":
                case "contains":
                    // Same rule as "not in": "Name not like 'x'" becomes FieldName, NotContains,
                    // TypedText.
                    if (prev != null && prev.Type == LexemType.Not && IsAfterOperand(result, result.Count - 1))
                    {
                        Merge(prev, LexemType.NotContains, start + word.Length);
                    }
                    else
                    {
                        result.Add(CreateLexem(LexemType.Contains, word, start));
                    }
                    break;
                case "is":
                    result.Add(CreateLexem(LexemType.Is, word, start));
                    break;
                case "empty":
                // "empty" and "null" both produce Empty, so "is null" and "is empty" reach the
                // parser alike.
                case "null":
                    result.Add(CreateLexem(LexemType.Empty, word, start));
                    break;
                case "true":
                    result.Add(CreateLexem(LexemType.True, word, start));
                    break;
                case "false":
                    result.Add(CreateLexem(LexemType.False, word, start));
                    break;
                // Any other word becomes a field name, so an unknown word is not an error at this
                // stage.
                default:
                    result.Add(CreateLexem(LexemType.FieldName, word, start));
                    break;
            }
        }

        /// <summary>
        /// True when the lexem at index follows a field name, i.e. "Status not in {...}" and not
        /// "not (Status in {...})".
        /// </summary>
        private static bool IsAfterOperand(List<Lexem> result, int index)
        {
            // Index 0 has nothing before it, so a "not" that opens the filter never merges.
            return index > 0 && result[index - 1].Type == LexemType.FieldName;
        }

        /// <summary>
        /// A minus sign starts a number only where a value may stand: at the start, after an
        /// operator, an opening bracket or a comma.
        /// </summary>
        private static bool IsOperandExpected(List<Lexem> result)
        {
            // Nothing read yet means the text starts with a value, so "-1" at the very start is
            // read as a number.
            if (result.Count == 0)
            {
                return true;
            }
            // Lexems that complete a value or a group mean an operator comes next. After anything
            // else, such as Equal, OpenParenthesis, ArrayOpen, ArrayComma, And or In, a value may
            // follow.
            switch (result[result.Count - 1].Type)
            {
                case LexemType.FieldName:
                case LexemType.Decimal:
                case LexemType.TypedText:
                case LexemType.Date:
                case LexemType.DateTime:
                case LexemType.Value:
                case LexemType.True:
                case LexemType.False:
                case LexemType.Empty:
                case LexemType.CloseParenthesis:
                case LexemType.ArrayClose:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Offset and StartLocation stay those of the first word; Length and EndLocation stretch to
        /// end, the offset just past the second word, and Value is not changed.
        /// </summary>
        private static void Merge(Lexem lexem, LexemType type, int end)
        {
            lexem.Type = type;
            lexem.Length = end - lexem.Offset;
            lexem.EndLocation = end;
        }

        /// <summary>
        /// Returns the position after the closing quote; a doubled quote inside is part of the text.
        /// </summary>
        private static int ReadQuoted(string expr, int pos)
        {
            // The opening quote's offset is kept for the error message.
            int start = pos;
            pos++;
            while (pos < expr.Length)
            {
                if (expr[pos] == '\'')
                {
                    // Two quotes in a row are one quote inside the text and are stepped over
                    // together. In 'it''s' the scan passes the pair and stops at the last quote,
                    // returning the offset after it.
                    if (pos + 1 < expr.Length && expr[pos + 1] == '\'')
                    {
                        pos += 2;
                        continue;
                    }
                    return pos + 1;
                }
                pos++;
            }
            // Reaching the end without a closing quote, e.g. "Name = 'abc", throws with the offset
            // of the opening quote.
            throw new Exception(string.Format("A syntax error in the filter at {0}: The closing quote is absent.", start));
        }

        /// <summary>
        /// 'yyyy-MM-dd' is a Date, 'yyyy-MM-dd HH:mm' a DateTime, 'yyyy-MM-ddTHH:mm[:ss]' a Value
        /// (free-form date); any other quoted text is a string.
        /// </summary>
        private static LexemType GetLiteralType(string quoted)
        {
            // ReadQuoted only returns after a closing quote, so the literal always has both quotes
            // and this takes the text between them.
            string inner = quoted.Substring(1, quoted.Length - 2);
            if (DateRegex.IsMatch(inner))
            {
                return LexemType.Date;
            }
            if (DateTimeRegex.IsMatch(inner))
            {
                return LexemType.DateTime;
            }
            // Both '2020-01-31T10:15' and '2020-01-31T10:15:00.5' match; as a Value the date is
            // read later by the parser.
            if (IsoDateTimeRegex.IsMatch(inner))
            {
                return LexemType.Value;
            }
            // Anything else is TypedText, including dates in another layout such as '31.01.2020'.
            return LexemType.TypedText;
        }

        private static Lexem CreateLexem(LexemType type, string value, int offset)
        {
            // For lexems whose value is exactly the text read; the bracketed field name uses the
            // other overload because its span is longer than its value.
            return CreateLexem(type, value, offset, value.Length);
        }

        private static Lexem CreateLexem(LexemType type, string value, int offset, int length)
        {
            // StartLocation and EndLocation repeat Offset and Offset + Length; Merge later changes
            // Length and EndLocation together.
            return new Lexem
            {
                Type = type,
                Value = value,
                Offset = offset,
                Length = length,
                StartLocation = offset,
                EndLocation = offset + length
            };
        }
    }
}
