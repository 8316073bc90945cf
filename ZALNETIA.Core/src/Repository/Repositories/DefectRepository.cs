/*
 * Gives int-keyed access to defects through the mapped base, which is given a truncated view, a
 * full view and a table model. The class stores its connection provider and mapper but adds no
 * methods, so all behavior comes from the base.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Repository.StoredProcedures;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class DefectRepository : DataRepositoryBaseWithIntIdWithMapping<Defect, ViewBugsTruncated, ViewBug, TableBug>, IDefectRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _mapper;

        public DefectRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
        }
    }
}
