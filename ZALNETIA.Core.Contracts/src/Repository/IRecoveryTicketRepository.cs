/*
 * RecoveryTicket rows use string keys and can also be found by email or by token.
 */
using ZALNETIA.Common.Domain.Security;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IRecoveryTicketRepository : IDataRepository<RecoveryTicket, string>
    {
        RecoveryTicket FindByEmail(string email);

        RecoveryTicket FindByToken(string token);
    }
}
