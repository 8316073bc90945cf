/*
 * Extends the generic contract for RecoveryTicket, with string as its second type argument, and
 * adds token creation from an email and validation that returns the email through an out
 * parameter.
 */
using ZALNETIA.Common.Domain.Security;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface IRecoveryTicketManager : IManagerContract<RecoveryTicket, string>
    {
        RecoveryTicket AddTokenForEmail(string email);
        bool ValidateToken(string token, out string email);
    }
}
