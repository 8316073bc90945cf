/*
 * Serializable exception built from a message, with a second constructor that also wraps an inner
 * exception.
 */
using System;

namespace ZALNETIA.Common.Exceptions
{
    [Serializable]
    public class InternalErrorException : Exception
    {
        public InternalErrorException(string message) : base(message) { }

        public InternalErrorException(string message, Exception ext) : base(message, ext) { }
    }
}
