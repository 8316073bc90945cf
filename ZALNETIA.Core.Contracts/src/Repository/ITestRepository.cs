/*
 * Extends the Test repository with a new-version call, stats updates for one test or a batch, a
 * collection read including steps, and tokenization flag updates for one or many tests.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface ITestRepository : IDataRepository<Test, int>
    {
        void AddNewVersion(int testId, int updateUserId);

        void UpdateTestStats(int testId);

        /// <summary>
        /// Test ids arrive as one string here, while the bulk UpdateIsTokenized takes an
        /// IEnumerable&lt;int&gt;.
        /// </summary>
        void UpdateTestStatsBulk(string testIds);

        /// <summary>
        /// Takes the same parameter types as GetCollection but without defaults, plus
        /// readUncommitted, which defaults to false.
        /// </summary>
        IEnumerable<Test> GetCollectionWithSteps(Expression<System.Func<Test, bool>> whereExpression, IPagingParams queryParams, IEnumerable<ISortingParams<Test>> sorting, IEnumerable<IFieldParam<Test>> selectFields, bool readUncommitted = false);

        void UpdateIsTokenized(int testId);

        void UpdateIsTokenized(IEnumerable<int> testIds);
    }
}
