namespace zenriVia.Application.Exceptions
{
    /// <summary>
    /// Represents errors that occur due to problems to insert, update or delete information from/in the database.
    /// </summary>
    public class UpdateException : zenriViaException
    {
        /// <summary>
        /// Initializes a new instance of the UpdateException class with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public UpdateException(string message) : base(message)
        {
        }
    }
}
