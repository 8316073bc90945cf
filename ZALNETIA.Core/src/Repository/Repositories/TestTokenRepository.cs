/*
 * Stores tokens that belong to tests. Add inserts the mapped row directly and then finds the new
 * row again by its natural key: test id, sequence and token name. RemoveTokensByTestId clears
 * every token of one test in a single delete. Both methods open their own write connection through
 * the provider that is also given to the base class.
 */
using System.Linq;
using ServiceStack.OrmLite;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using System.Linq.Expressions;

namespace ZALNETIA.Core.Repository.Repositories
{
    /// <summary>
    /// Test Token Data Repository
    /// </summary>
    public class TestTokenRepository : DataRepositoryBaseWithMapping<TestToken, TableToken, TableToken, int>, ITestTokenRepository
    {
        #region [Fields]

        private readonly IDomainMapper _mapper;
        private readonly IConnectionProvider _connectionProvider;

        #endregion [Fields]
        #region [Constructor]

        /// <summary>
        /// Creates an instance of <see cref="TestTokenRepository"/>.
        /// </summary>
        public TestTokenRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, Contracts.Caching.IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _mapper = mapper;
            _connectionProvider = connectionProvider;
        }

        #endregion [Constructor]
        #region [Public Methods]

        /// <summary>
        /// The row is inserted first and then looked up by TestId, Seq and TokenName. The caller
        /// gets back the entity as it is stored, not the object it passed in.
        /// </summary>
        public override TestToken Add(TestToken entity)
        {
            // When NullTypeChecker reports TableToken as a null type, nothing is mapped or
            // inserted and null is returned.
            if (NullTypeChecker.IsNullType(typeof(TableToken)))
            {
                return null;
            }

            var tokenTable = _mapper.Map<TestToken, TableToken>(entity);
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                connection.Insert(tokenTable);
            }
            // The lookup runs through the inherited GetCollection after the write connection has
            // been disposed. If several rows share the same TestId, Seq and TokenName, the first
            // one returned is used; if no row matches, the result is null.
            var addedItem = base.GetCollection(x => x.TestId == tokenTable.TestId
                && x.Seq == tokenTable.Seq
                && x.TokenName == tokenTable.TokenName).ToList();
            return addedItem.Any() ? addedItem.FirstOrDefault() : null;
        }

        /// <summary>
        /// Removes tokens for a specific test
        /// </summary>
        /// <param name="testId">test id</param>
        public void RemoveTokensByTestId(int testId)
        {
            // Deletes every TableToken row whose TestId matches. If the test has no tokens, no
            // rows are deleted.
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                connection.Delete<TableToken>(x => x.TestId == testId);
            }
        }

        #endregion [Public Methods]
    }
}
