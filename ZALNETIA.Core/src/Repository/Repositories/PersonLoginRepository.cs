/*
 * Records and queries user login sessions. Inherited CRUD covers `TablePersonLogin`, and every
 * added method wraps one stored procedure. Logins are added, logged out, marked as logged in, and
 * invalidated by id on write connections. Last logins per department and expired logins are read
 * as lists on read connections.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Repository.StoredProcedures;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class PersonLoginRepository : DataRepositoryBaseWithMapping<PersonLogin, TablePersonLogin, int>, IPersonLoginRepository
    {
        private readonly IConnectionProvider _connectionProvider;

        public PersonLoginRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
        }

        public List<PersonDeptLogin> GetPersonLastLoginByDepts(int userId)
        {
            using (var connection = _connectionProvider.GetReadConnection())
            {
                var response = StoredProcedures.StoredProcedures.SpGetPersonDeptsLastLogin(connection, userId);
                // Result rows are materialised into a list before the connection is disposed.
                var result = response.ExecuteReturnList<PersonDeptLogin>();
                return result;
            }
        }

        public void SpAddPersonLogin(int userId, int deptId, string ipAddress, int nbrUsersLoggedIn, string sessionId, int sessionTimeout, bool autoRestore)
        {
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                // The fourth argument is always the literal "N", and `autoRestore` is sent as 1
                // for true and 0 for false.
                var response = StoredProcedures.StoredProcedures.SpAddPersonLogins(connection, userId, deptId,
                    ipAddress, "N", nbrUsersLoggedIn, sessionId, sessionTimeout, autoRestore ? 1 : 0);

                // The return value is read but discarded, so a failure code from the procedure
                // goes unnoticed here.
                response.ExecuteReturnRetval();
            }
        }

        public void SpLogoutPersonLogin(int userId, int deptId, string ipAddress, string loggedOutBy)
        {
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                var response = StoredProcedures.StoredProcedures.SpLogoutPersonLogins(connection, userId, deptId,
                    ipAddress, loggedOutBy);

                response.Statement.ExecuteNonQuery();
            }
        }

        public void SpLogIn(int userId)
        {
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                var response = StoredProcedures.StoredProcedures.SpLogIn(connection, userId);
                response.Statement.ExecuteNonQuery();
            }
        }

        public List<ExpiredPersonLogin> GetExpiredPersonLogins(int limit = 100)
        {
            using (var connection = _connectionProvider.GetReadConnection())
            {
                // `limit` caps what the procedure is asked to return; it defaults to 100.
                var response = StoredProcedures.StoredProcedures.SpGetExpiredPersonLogins(connection, limit);
                var result = response.ExecuteReturnList<ExpiredPersonLogin>();
                return result;
            }
        }

        public void InvalidatePersonLogin(int personLoginId, string loggedOutBy)
        {
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                // The session is invalidated by its own login id, not by user and department, and
                // `loggedOutBy` is recorded with it.
                var response = StoredProcedures.StoredProcedures.SpInvalidatePersonLogin(connection, personLoginId, loggedOutBy);
                response.Statement.ExecuteNonQuery();
            }
        }
    }
}
