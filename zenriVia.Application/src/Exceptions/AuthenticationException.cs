namespace zenriVia.Application.Exceptions
{
    /// <summary>
    /// Represents errors that occur due to Authentication errors.
    /// </summary>
    public class AuthenticationException : zenriViaException
    {
        /// <summary>
        /// Initializes a new instance of the AuthenticationException class with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public AuthenticationException(string message) : base(message)
        {
        }
    }
}
