/*
 * Turns exceptions into ErrorResponse bodies and logs them. AppHost and LorbevelRunner use these
 * methods as handlers.
 */
using AlmeVia.Service.Entity.Common;
using ServiceStack.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceStack.ServiceHost;
using ServiceStack.Validation;

namespace AlmeVia.Host
{
    public static class ExceptionHandlers
    {
        /// <summary>
        /// A status code of 500 or above is logged at Error, which LorbevelDbLogger also writes to
        /// the database. Lower codes are logged at Debug. The response always holds exactly one
        /// report.
        /// </summary>
        public static ErrorResponse DefaultHandler(Exception exception, ILog logger)
        {
            if (exception.ToStatusCode() >= 500)
            {
                logger.Error(exception.Message, exception);
            }
            else
            {
                logger.Debug(exception.Message, exception);
            }

            return new ErrorResponse
            {
                errors = new List<ErrorReport>((new[]{new ErrorReport
                {                    
                    message = exception.Message,
                    code = exception.ToStatusCode()
                }}))
            };
        }

        /// <summary>
        /// Produces one report per violation, each carrying the exception's status code. Any other
        /// exception type yields an empty error list, but Debug logging still happens.
        /// </summary>
        public static ErrorResponse ValidationErrorHandler(Exception exception, ILog logger)
        {
            var validationError = exception as ValidationError;
            var errors = new List<ErrorReport>();
            if (validationError != null)
            {
                errors.AddRange(
                    validationError.Violations.Select(
                        violation => new ErrorReport
                        {
                            message = violation.ErrorMessage,
                            code = exception.ToStatusCode()
                        }));
            }
            logger.Debug("Validation failed", exception);
            return new ErrorResponse
            {
                errors = errors
            };
        }


    }
}
