/*
 * Creates sample data for a project and user by running a stored procedure on a write connection
 * that is opened for each call and disposed when it returns.
 */
using System.Data;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.StoredProcedures;
using AlmeVia.TrialSignup.Contracts;

namespace AlmeVia.TrialSignup.Repository
{
    public class SampleDataRepository : ISampleDataRepository
    {
        private readonly IConnectionProvider _connectionProvider;

        public SampleDataRepository(IConnectionProvider connectionProvider)
        {
            _connectionProvider = connectionProvider;
        }

        public void CreateSampleData(int userId, int projId)
        {
            using (IDbConnection dbcon = _connectionProvider.GetWriteConnection())
            {
                // The ids are passed as nullable ints, and here they always hold a value.
                int? iProjId = projId;
                int? iUserId = userId;
                var cmd = StoredProcedures.SpCreateSampleData(dbcon, iProjId, iUserId).Statement;
                // The affected-row count is discarded.
                cmd.ExecuteNonQuery();
            }
        }
    }
}
