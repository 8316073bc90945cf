/*
 * Gives access to TestSetAdHoc items backed by ViewTestSet with int keys; as in
 * AgileTaskRepository, NullType<int> fills the table-model type argument, and the constructor only
 * forwards dependencies.
 */
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Repository.Entity;

namespace ZALNETIA.Core.Repository.Repositories
{
    /// <summary>
    /// Test set repository, that gets the data from ViewTestSet db view.
    /// </summary>
    public class TestSetAdHocRepository : DataRepositoryBaseWithMapping<TestSetAdHoc, ViewTestSet, NullType<int>, int>, ITestSetAdHocRepository
    {
        public TestSetAdHocRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
