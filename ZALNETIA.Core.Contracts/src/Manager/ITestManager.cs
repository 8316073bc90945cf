using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Test manager with reads that choose whether steps are loaded, plus versioning and deletion
    /// checks.
    /// </summary>
    public interface ITestManager : IManagerContract<Test, int>
    {
        /// <summary>
        /// Skips loading steps so that large paged lists stay light.
        /// </summary>
        IEnumerable<Test> GetCollectionWithPagingWithoutSteps(Expression<Func<Test, bool>> expression,
            IPagingParams pagingParams);

        /// <summary>
        /// Loads steps as well, and also takes sorting because step order matters to callers.
        /// </summary>
        IEnumerable<Test> GetCollectionWithSteps(Expression<Func<Test, bool>> whereExpression,
            IPagingParams pagingParams, IEnumerable<ISortingParams<Test>> sorting);

        /// <summary>
        /// Adds a new version of the test or with the existed test Id just adds steps
        /// </summary>
        /// <param name="testId">Current test Id</param>
        /// <param name="updateUserId">User Id</param>
        void AddNewVersion(int testId, int updateUserId);

        /// <summary>
        /// Loads the tests for the given ids as resume records.
        /// </summary>
        IEnumerable<TestForResume> GetTestsForResume(int[] testsIds);
        /// <summary>
        /// Checks one entity, whereas FindEntitiesThatCanBeDeleted filters a batch of ids.
        /// </summary>
        bool AllowRemove(int entityId);
        int[] FindEntitiesThatCanBeDeleted(int[] entityIds);
    }
}
