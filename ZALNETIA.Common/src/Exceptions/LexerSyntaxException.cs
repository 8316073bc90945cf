/*
 * Exception that keeps the input string and an int position next to a description, and the
 * description becomes the message. Unlike the other exceptions here, it has no Serializable mark.
 */
using System;

namespace ZALNETIA.Common.Exceptions
{
	public class LexerSyntaxException: Exception
	{
        public string InputString { get; set; }

        public int Position { get; set; }

        public LexerSyntaxException(string inputString, int position, string description)
            : base(description)
        {
            this.InputString = inputString;
            this.Position = position;
        }
	}
}
