/*
 * Adds one write operation to the generic test set repository: on request it runs the stored
 * procedure that updates a test set's statistics. Reading, adding and updating test sets are all
 * inherited from the mapping base class.
 */
using ServiceStack.OrmLite;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using System.Linq.Expressions;
using ZALNETIA.Core.Repository.StoredProcedures;

namespace ZALNETIA.Core.Repository.Repositories
{
    /// <summary>
    /// Test Set Data Repository
    /// </summary>
    public class TestSetRepository : DataRepositoryBaseWithMapping<TestSet, ViewTestSet, TableTestSet, int>, ITestSetRepository
    {
        #region [Fields]

        /// <summary>
        /// This is the same provider passed to the base class. It is kept here so this class can
        /// open its own write connection for the stored procedure call.
        /// </summary>
        private readonly IConnectionProvider _connectionProvider;

        #endregion [Fields]
        #region [Constructor]

        /// <summary>
        /// Creates an instance of <see cref="TestSetRepository"/>.
        /// </summary>
        public TestSetRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, Contracts.Caching.IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
        }

        #endregion [Constructor]
        #region [Public Methods]

        #region Insert

        /// <summary>
        /// Nothing is returned and nothing is read back. The stored procedure does the whole update
        /// on the database side.
        /// </summary>
        public void UpdateTestSetStats(int testSetId)
        {
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                // The helper builds the stored procedure command on the open connection. It runs
                // only when ExecuteNonQuery is called on the next line, inside the using block,
                // while the connection is still open.
                var visit = StoredProcedures.StoredProcedures.SpUpdateTestSetStats(connection, testSetId);
                visit.DbCommand.ExecuteNonQuery();
            }
        }
        #endregion Insert

        #endregion [Public Methods]
    }
}
