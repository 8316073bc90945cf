using System;

namespace zenriVia.Application.Exceptions
{
    /// <summary>
    /// Defines a base class to zenriVia class library exceptions.
    /// </summary>
    [Serializable()]
    public class zenriViaException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the zenriViaException class with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public zenriViaException(string message) : base(message)
        {
        }
    }
}
