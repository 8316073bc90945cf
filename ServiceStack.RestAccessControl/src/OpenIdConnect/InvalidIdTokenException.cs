using System;
using ServiceStack.RestAccessControl.OpenIdConnect.JsonObjects;

namespace ServiceStack.RestAccessControl.OpenIdConnect
{
    /// <summary>
    ///     Exception type for describing errors from <see cref="IIdTokenValidator" />
    /// </summary>
    [Serializable]
    public class InvalidIdTokenException : Exception
    {
        /// <summary>
        /// Nullable because the message-only constructor never sets it, so null marks a failure
        /// with no validation result, such as a deserialization error.
        /// </summary>
        private readonly IdTokenValidationResult? _validationResult;
        /// <summary>
        /// May be null even when a validation result is set, since parsedToken defaults to null.
        /// </summary>
        private readonly IdToken _parsedToken;

        /// <summary>
        ///     Gets the result of the validation.
        /// </summary>
        /// <value>
        ///     The validation result type, or null if we failed due to a deserialization error or something similar.
        /// </value>
        public IdTokenValidationResult? ValidationResult { get { return _validationResult; } }

        /// <summary>
        ///     Gets the parsed token.
        /// </summary>
        /// <returns>
        /// The <see cref="IdToken"/> from the exception, or null if there was a deserialization failure.
        /// </returns>
        public IdToken ParsedToken { get { return _parsedToken; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidIdTokenException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">An exception that caused this exception.</param>
        public InvalidIdTokenException(string message, Exception innerException = null)
            : base(message, innerException)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidIdTokenException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="validationResult">The validation result.</param>
        /// <param name="parsedToken">The parsed token.</param>
        /// <param name="innerException">An exception that caused this exception.</param>
        public InvalidIdTokenException(string message, IdTokenValidationResult validationResult, IdToken parsedToken = null, Exception innerException = null)
            : this(message, innerException)
        {
            // The chained constructor has already set the message and inner exception before these
            // fields are stored.
            _validationResult = validationResult;
            _parsedToken = parsedToken;
        }
    }
}
