/*
 * Error body holding a list of reports, each with a message and a numeric code; member names are
 * lower-case as written.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using ServiceStack.ServiceHost;

namespace AlmeVia.Service.Entity.Common
{
    [ExcludeFromCodeCoverage]
    public class ErrorResponse
    {
        public IEnumerable<ErrorReport> errors { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class ErrorReport
    {
        public string message { get; set; }

        public int code { get; set; }
    }
}
