/*
 * Handles departments read from the department view, overriding Add and Remove so both run stored
 * procedures on a write connection instead of the base's default writes. Add creates the
 * department from company id and name only, then reloads it from the view by the returned id and
 * maps it back.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ServiceStack;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class DeptRepository : DataRepositoryBaseWithIntIdWithMapping<Dept, ViewDept>, IDeptRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _mapper;

        public DeptRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
        }

        public override Dept Add(Dept entity)
        {
            using (var db = _connectionProvider.GetWriteConnection())
            {
                var proc = StoredProcedures.StoredProcedures.SpAddDepts(db, entity.CompanyId, entity.DeptName, 0, 0);

                var deptId = proc.ExecuteReturnRetval();
                // A zero id means nothing was created, so null is returned to the caller.
                if (deptId == 0)
                {
                    return null;
                }

                var dbDept = db.GetById<ViewDept>(deptId);

                return _mapper.Map<ViewDept, Dept>(dbDept);
            }
        }

        public override void Remove(int entityId)
        {
            using (var db = _connectionProvider.GetWriteConnection())
            {
                // Only the department id varies; the two remaining arguments are always passed as
                // 0, as in Add.
                var proc = StoredProcedures.StoredProcedures.SpDeleteDepts(db, entityId, 0, 0);
                proc.Statement.ExecuteNonQuery();
            }
        }
    }
}
