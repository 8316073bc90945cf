/*
 * Reads DailySummary rows for a user id and app code, with separate methods for defects,
 * functional specs and test cases.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IDailySummaryRepository : IDataRepository
    {
        IEnumerable<DailySummary> GetAgDailySummaryDefects(int userId, string appCode);
        IEnumerable<DailySummary> GetAgDailySummaryFunctionalSpecs(int userId, string appCode);
        IEnumerable<DailySummary> GetAgDailySummaryTestCases(int userId, string appCode);
    }
}
