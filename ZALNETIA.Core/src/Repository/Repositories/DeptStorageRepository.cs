/*
 * Gives int-keyed access to department storage records mapped from the storage table, and adds a
 * lookup by department id built on the base's filtered collection query.
 */
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Repository.StoredProcedures;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class DeptStorageRepository : DataRepositoryBaseWithIntIdWithMapping<DeptStorage, TableDeptStorage>, IDeptStorageRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _mapper;

        public DeptStorageRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
        }

        public DeptStorage GetStorageByDeptId(int deptId)
        {
            // Returns the first matching record, or null when the department has none; if several
            // exist, which one is returned depends on the base query's order.
            return GetCollection(x => x.DeptId == deptId).FirstOrDefault();
        }
    }
}
