/*
 * Registers one rule for performance-log entries: ProjectId must not be empty, so a missing or
 * default project id is rejected.
 */
using ServiceStack.FluentValidation;
using welvoDor.Service.Entity.DTO.PerfLog;
using welvoDor.Service.Entity.Validation.Common;

namespace welvoDor.Service.Entity.Validation.PerfLog
{
    public class PerfLogs_AddValidator : AuthenticationDataRequestValidator<PerfLogs_Add>
    {
        public PerfLogs_AddValidator()
        {
            RuleFor(r => r.ProjectId).NotEmpty();
        }
    }
}
