using System.Collections.Generic;

namespace ralbeRio.Service.Entity.Common
{
    /// <summary>
    /// Same as when the API returns an error .
    /// </summary>
    public class ErrorResponse
    {
        /// <summary>
        /// <inheritdoc cref="ErrorReport"/>
        /// </summary>
        public IEnumerable<ErrorReport> errors { get; set; }
    }

    /// <summary>
    /// Each error carries a message and a numeric code, and ErrorResponse returns them as a list.
    /// </summary>
    public class ErrorReport
    {
        /// <summary>
        /// The error description/message
        /// </summary>
        public string message { get; set; }

        /// <summary>
        /// The error code
        /// </summary>
        public int code { get; set; }
    }
}
