/*
 * Keeps users' previous passwords. Mapped CRUD is inherited from the base, and this class adds an
 * expression-based delete plus three stored-procedure calls: add an entry, trim the history to a
 * count, and test whether a password is already present. Each call opens its own write connection.
 */
using System.Linq.Expressions;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class PasswordHistoryRepository : DataRepositoryBaseWithMapping<PasswordHistory, TablePasswordHistory, int>, IPasswordHistoryRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _mapper;

        public PasswordHistoryRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
        }

        public void Remove(Expression<System.Func<PasswordHistory, bool>> removeExpression)
        {
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                // The domain expression is translated to the table type, and every row matching it
                // is deleted.
                connection.Delete(_mapper.MapExpression<PasswordHistory, TablePasswordHistory>(removeExpression));
            }
        }

        public void SpAddPasswordHistory(int userId, int updateUserId, string password)
        {
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                // The password string is passed to the procedure exactly as received.
                var spResponse = Repository.StoredProcedures.StoredProcedures.SpAddPasswordHistory(connection, userId, updateUserId, password);

                spResponse.DbCommand.ExecuteNonQuery();
            }
        }

        public void SpTrimPasswordHistory(int userId, int numberOfPasswords)
        {
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                // `numberOfPasswords` is handed to the procedure, which decides what the trim
                // keeps.
                var spResponse = Repository.StoredProcedures.StoredProcedures.SpTrimPasswordHistory(connection, userId, numberOfPasswords);

                spResponse.DbCommand.ExecuteNonQuery();
            }
        }

        public bool IsPasswordInHistory(int userId, string password)
        {
            // This check opens a write connection, not a read connection.
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                var spResponse = Repository.StoredProcedures.StoredProcedures.SpPasswordIsInHistory(connection, userId, password);

                // Only a return value of exactly 1 means the password is in the history; any other
                // value yields false.
                return spResponse.ExecuteReturnRetval() == 1;
            }
        }
    }
}
