/*
 * An ArgumentException subtype that only passes its message on, so callers can catch it apart from
 * other argument errors.
 */
using System;

namespace evsaRio.FieldConverters.Exceptions
{
    public class LookupConversionArgumentException : ArgumentException
    {
        public LookupConversionArgumentException(string message) : base (message)
        {
            
        }
    }
}
