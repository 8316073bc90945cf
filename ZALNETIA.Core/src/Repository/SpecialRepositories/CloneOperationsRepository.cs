/*
 * Copies child data from one record to another by calling one stored procedure for each kind of
 * data. Traceability links and notes take an entity code; test automations, test steps, the token
 * file and test set items are copied by id alone. Each method opens and disposes its own write
 * connection and runs one statement, so the methods share no transaction here and the caller
 * chooses which parts to copy and in what order. All of them except CloneTokenFile pass the
 * current request's user id to the procedure.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.StoredProcedures;

namespace ZALNETIA.Core.Repository.SpecialRepositories
{
    public class CloneOperationsRepository : ICloneOperationsRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        /// <summary>
        /// UserId is read at call time, so each copy is attributed to the user of the current
        /// request and not to a user fixed at construction.
        /// </summary>
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public CloneOperationsRepository(IConnectionProvider connectionProvider, ILorbevelRequestContext lorbevelRequestContext)
        {
            _connectionProvider = connectionProvider;
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        public void CloneTraceabilityLinks(string entityCode, int srcId, int destId)
        {
            using (var con = _connectionProvider.GetWriteConnection())
            {
                var statement = con.SpCopyTraceabilityLinks(entityCode, srcId, destId, _lorbevelRequestContext.UserId).Statement;
                // The row count that ExecuteNonQuery returns is discarded, so a copy that affects
                // no rows is not reported.
                statement.ExecuteNonQuery();
            }
        }

        public void CloneNotes(string entityCode, int srcId, int destId)
        {
            using (var con = _connectionProvider.GetWriteConnection())
            {
                var statement = con.SpCopyNotes(entityCode, srcId, destId, _lorbevelRequestContext.UserId).Statement;
                statement.ExecuteNonQuery();
            }
        }

        public void CloneTestAutomations(int srcId, int destId)
        {
            using (var con = _connectionProvider.GetWriteConnection())
            {
                var statement = con.SpCopyTestAutomations(srcId, destId, _lorbevelRequestContext.UserId).Statement;
                statement.ExecuteNonQuery();
            }
        }

        public void CloneTestSteps(int srcId, int destId)
        {
            using (var con = _connectionProvider.GetWriteConnection())
            {
                var statement = con.SpCopyTestSteps(srcId, destId, _lorbevelRequestContext.UserId).Statement;
                statement.ExecuteNonQuery();
            }
        }

        public void CloneTokenFile(int srcId, int destId)
        {
            using (var con = _connectionProvider.GetWriteConnection())
            {
                var statement = con.SpCopyTokenFile(srcId, destId).Statement;
                statement.ExecuteNonQuery();
            }
        }

        public void CloneTestSetItems(int srcId, int destId)
        {
            using (var con = _connectionProvider.GetWriteConnection())
            {
                var statement = con.SpCopyTestSetItems(srcId, destId, _lorbevelRequestContext.UserId).Statement;
                statement.ExecuteNonQuery();
            }
        }
    }
}
