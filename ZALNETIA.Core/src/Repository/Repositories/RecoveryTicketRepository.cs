/*
 * Stores password recovery tickets keyed by a string id and finds them by email or token. The
 * domain Add maps to the table model and hands off to the table Add. That one inserts the row and
 * reads it back, and the result is mapped to the domain type again. Lookups use the base class's
 * GetCollection with a predicate and take the first match.
 */
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ServiceStack;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class RecoveryTicketRepository : DataRepositoryBaseWithStringIdWithMapping<RecoveryTicket, TablePasswordRecoveryTicket>, IRecoveryTicketRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _mapper;

        public RecoveryTicketRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) 
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
        }

        public override RecoveryTicket Add(RecoveryTicket entity)
        {
            // The table-model overload below is the one that reaches the database; this overload
            // only maps in and out.
            return _mapper.Map<TablePasswordRecoveryTicket, RecoveryTicket>(Add(_mapper.Map<RecoveryTicket, TablePasswordRecoveryTicket>(entity)));
        }

        public override TablePasswordRecoveryTicket Add(TablePasswordRecoveryTicket entity)
        {
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                // The ticket id is a string, so the reload below uses the Id the entity already
                // carried into Insert.
                connection.Insert(entity);
                return connection.GetById<TablePasswordRecoveryTicket>(entity.Id);
            }
        }

        public RecoveryTicket FindByEmail(string email)
        {
            // Returns null when no ticket has this email; if several do, the first returned by
            // GetCollection wins.
            return GetCollection(x => x.UserEmail == email).FirstOrDefault();
        }

        public RecoveryTicket FindByToken(string token)
        {
            // The token is the ticket's id, so this is a lookup by key that returns null when no
            // ticket matches.
            return GetCollection(x => x.Id == token).FirstOrDefault();
        }
    }
}
