/*
 * Manages department persons on top of the int-keyed mapping base, typed with ViewPersonDept and
 * TablePerson, while Add, DeletePersonDept and SpSoftDeletePerson each open their own write
 * connection. Add and DeletePersonDept drop entries from the shared repository cache after
 * writing, so later cached reads do not return the old rows.
 */
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Repository.StoredProcedures;
using ServiceStack.OrmLite;
using System.Data;

#pragma warning disable 1591

namespace ZALNETIA.Core.Repository.Repositories
{
    public class DeptPersonRepository : DataRepositoryBaseWithIntIdWithMapping<DeptPerson, ViewPersonDept, TablePerson>, IDeptPersonRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _mapper;
        private readonly IQacRepositoryCache _qacRepositoryCache;

        public DeptPersonRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
            _qacRepositoryCache = qacRepositoryCache;
        }

        public override DeptPerson Add(DeptPerson entity)
        {
            var dbEntity = _mapper.Map<DeptPerson, TablePerson>(entity);
            ViewPerson dbPersonDept;
            using (var conn = _connectionProvider.GetWriteConnection())
            {
                conn.Insert(dbEntity);
                // The new key is read on the same connection as the insert and then used to load
                // the ViewPerson row before the connection is closed.
                long id = conn.GetLastInsertId();
                dbPersonDept = conn.GetById<ViewPerson>(id);
            }
            // Both cache entries are keyed by the new person id and are cleared only after the
            // connection is disposed.
            _qacRepositoryCache.Invalidate<ViewPersonDept, int>(dbPersonDept.Id);
            _qacRepositoryCache.Invalidate<ViewPerson, int>(dbPersonDept.Id);
            // The result comes from ViewPerson, not from the caller's entity, so it carries the
            // stored values.
            var merged = _mapper.Map<ViewPerson, DeptPerson>(dbPersonDept);
            return merged;
        }

        public void DeletePersonDept(int userId, int deptId)
        {
            using (var conn = _connectionProvider.GetWriteConnection())
            {
                var exp = OrmLiteConfig.DialectProvider.ExpressionVisitor<TablePersonDept>();
                // Both conditions must match, so userId 7 with deptId 3 removes only that link
                // row, yet the cache entry cleared below is keyed by the user id alone.
                exp.Where(_ => _.UserId == userId && _.DeptId == deptId);
                conn.Delete(exp);
            }
            _qacRepositoryCache.Invalidate<ViewPersonDept, int>(userId);
        }

        public void SpSoftDeletePerson(int userId, int deptId, int updateUserId)
        {
            using (var conn = _connectionProvider.GetWriteConnection())
            {
                // Unlike the other methods, this runs the procedure through Statement and clears
                // no cache entries.
                StoredProcedures.StoredProcedures.SpSoftDeletePersons(conn, userId, deptId, updateUserId).Statement.ExecuteNonQuery();
            }
        }
    }
}
