/*
 * Registers one rule for log-entry requests: Message must not be null, and an empty value still
 * passes.
 */
using ServiceStack.FluentValidation;
using welvoDor.Service.Entity.DTO.DbLog;
using welvoDor.Service.Entity.Validation.Common;

namespace welvoDor.Service.Entity.Validation.DbLog
{
    public class DbLogs_AddValidator : AuthenticationDataRequestValidator<DbLogs_Add>
    {
        public DbLogs_AddValidator()
        {
            RuleFor(r => r.Message).NotNull();
        }
    }
}
