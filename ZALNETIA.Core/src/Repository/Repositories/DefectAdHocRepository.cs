/*
 * Maps ViewBugsAdHoc rows to DefectAdHoc through the generic base; NullType<int> fills the
 * table-model slot, and the class adds no members beyond passing its dependencies on.
 */
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class DefectAdHocRepository : DataRepositoryBaseWithMapping<DefectAdHoc, ViewBugsAdHoc, NullType<int>, int>, IDefectAdHocRepository
    {
        public DefectAdHocRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
