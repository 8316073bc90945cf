namespace zenriVia.Application.Exceptions
{
    /// <summary>
    /// Represents errors that occur due to problems related to users.
    /// </summary>
    public class UserException : zenriViaException
    {
        /// <summary>
        /// Initializes a new instance of the UserException class with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public UserException(string message) : base(message)
        {
        }
    }
}
