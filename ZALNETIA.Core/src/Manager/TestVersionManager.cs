/*
 * Loads test versions with their step versions attached. The GetCollection override fills in each
 * version's ordered step versions and step count, and Get goes through that override.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;

namespace ZALNETIA.Core.Manager
{
    public class TestVersionManager : ManagerDecoratorBase<TestVersion,int>, ITestVersionManager
    {
        private readonly ITestStepVersionManager _testStepVersionManager;
        private readonly ISortingParamsFactory _sortingParamsFactory;

        public TestVersionManager(IManagerContract<TestVersion,int> baseManager, ITestStepVersionManager testStepVersionManager,
            ISortingParamsFactory sortingParamsFactory) : base(baseManager)
        {
            _testStepVersionManager = testStepVersionManager;
            _sortingParamsFactory = sortingParamsFactory;
        }

        protected override Expression<Func<TestVersion, bool>> Filter => null;
        
        /// <summary>
        /// Selects the step versions whose TestVersionHistoryId equals the version's Id, sorted by
        /// Seq.
        /// </summary>
        private IEnumerable<TestStepVersion> GetTestStepVersions(int versionId)
        {
            var sortingParams = _sortingParamsFactory.CreateSortingParams<TestStepVersion>(sv => sv.Seq);
            return _testStepVersionManager.GetCollection(sv => sv.TestVersionHistoryId == versionId, sortingParams);
        }

        /// <summary>
        /// Runs one extra step query per loaded version; for example, three versions cost four
        /// queries in total. It sets NbrSteps from the loaded array length, so the count always
        /// matches TestStepVersions.
        /// </summary>
        public override IEnumerable<TestVersion> GetCollection(Expression<Func<TestVersion, bool>> whereExpression)
        {
            var testVersions = base.GetCollection(whereExpression);
            foreach (var tv in testVersions)
            {
                tv.TestStepVersions = GetTestStepVersions(tv.Id).ToArray();
                tv.NbrSteps = tv.TestStepVersions.Length;
            }
            return testVersions;
        }

        /// <summary>
        /// Looks the entity up by Id, with its steps, and throws NotFoundException when it is
        /// missing instead of returning null.
        /// </summary>
        public override TestVersion Get(int entityId)
        {
            // Goes through this class's GetCollection so that the returned version already carries
            // its step versions.
            var testVersion = GetCollection(x => x.Id == entityId).FirstOrDefault();
            if (testVersion == null)
            {
                throw new NotFoundException($"Test version {entityId} was not found.");
            }

            return testVersion;
        }
    }
}
