/*
 * Thrown for input that cannot be parsed as Jira rich text; the message quotes the offending line
 * and suggests the String mapping type instead.
 */
using System;

namespace HtmlJiraConvert.Exceptions
{
    public class WrongRichTextDocStructureException : Exception
    {
        public WrongRichTextDocStructureException(string processingTextLine)
			: base($"Failed to parse Jira RichText data. An error occurred near line '{processingTextLine}'. If this text is not in the Jira RichText format, please consider using the 'String' field mapping type instead of 'RichText'.")
        {
        }
    }
}
