namespace zenriVia.Application.Exceptions
{
    /// <summary>
    /// Represents errors that occur due to problems to load information from database.
    /// </summary>
    public class LoadException : zenriViaException
    {
        /// <summary>
        /// Initializes a new instance of the LoadException class with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public LoadException(string message) : base(message)
        {
        }
    }
}
