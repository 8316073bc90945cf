/*
 * Adds test host handling on top of the base manager. New hosts take the request's department when
 * none is set. Every read path fills in NbrTimesRun before returning hosts. Single-host Get and
 * Update count run items for that host through the run item manager. All collection queries turn
 * the base result into a list and then set counts in one batch from the host-runs repository,
 * scoped to the request's current project. Activity status updates go directly to the host
 * repository.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Contracts.Manager.AutomationBridge;

namespace ZALNETIA.Core.Manager
{
    public class TestHostManager : ManagerDecoratorBase<TestHost, int>, ITestHostManager, IAutomationTestHostManager
    {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;
        private readonly ITestHostRepository _testHostRepository;
        private readonly ITestRunItemManager _testRunItemManager;
        private readonly ITestHostRunsRepository _testHostRunsRepository;
        public TestHostManager(IManagerContract<TestHost, int> baseManager, ILorbevelRequestContext lorbevelRequestContext, 
            ITestHostRepository testHostRepository, ITestRunItemManager testRunItemManager,
            ITestHostRunsRepository testHostRunsRepository)
            : base(baseManager)
        {
            _lorbevelRequestContext = lorbevelRequestContext;
            _testHostRepository = testHostRepository;
            _testRunItemManager = testRunItemManager;
            _testHostRunsRepository = testHostRunsRepository;
        }

        protected override Expression<Func<TestHost, bool>> Filter => null;

        public override TestHost Add(TestHost entity)
        {
            // Example: an entity DeptId of 0 with request DeptId 7 becomes 7; if both are 0 the
            // entity stays at 0; a non-zero entity DeptId is kept.
            var deptId = entity.DeptId == 0 ? _lorbevelRequestContext.DeptId : entity.DeptId;
            if (deptId != 0)
                entity.DeptId = deptId;
            return base.Add(entity);
        }

        public void UpdateActivityStatus(int hostId, string status = null)
        {
            _testHostRepository.UpdateActivityStatus(hostId, status);
        }

        private int GetNbrTimesRun(int hostId)
        {
            // Counts run items with this host id through the run item manager and passes no
            // project id, unlike the batch path in SetNbrTimesRun, which passes the request's
            // project.
            return _testRunItemManager.Count(x => x.HostId == hostId);
        }

        public override TestHost Update(TestHost entity)
        {
            // The returned host carries a freshly computed count, so whatever NbrTimesRun the
            // incoming entity held does not reach the caller.
            var host = base.Update(entity);
            host.NbrTimesRun = GetNbrTimesRun(host.Id);
            return host;
        }

        public override TestHost Get(int entityId)
        {
            // Each single fetch issues one extra count query for the host's run items.
            var host = base.Get(entityId);
            host.NbrTimesRun = GetNbrTimesRun(host.Id);
            return host;
        }

        public override IEnumerable<TestHost> GetCollection(Expression<System.Func<TestHost, bool>> whereExpression)
        {
            // ToList runs the base query once, so the same host objects receive the counts and are
            // returned; a lazy sequence could be enumerated again and yield objects without them.
            var testHosts = base.GetCollection(whereExpression).ToList();
            SetNbrTimesRun(testHosts);
            return testHosts;
        }

        public override IEnumerable<TestHost> GetCollection(Expression<System.Func<TestHost, bool>> whereExpression, IEnumerable<ISortingParams<TestHost>> sorting)
        {
            var testHosts = base.GetCollection(whereExpression, sorting).ToList();
            SetNbrTimesRun(testHosts);
            return testHosts;
        }

        public override IEnumerable<TestHost> GetCollection(Expression<System.Func<TestHost, bool>> whereExpression, IPagingParams queryParams)
        {
            var testHosts = base.GetCollection(whereExpression, queryParams).ToList();
            SetNbrTimesRun(testHosts);
            return testHosts;
        }

        public override IEnumerable<TestHost> GetCollection(Expression<System.Func<TestHost, bool>> whereExpression, IPagingParams queryParams, IEnumerable<ISortingParams<TestHost>> sorting)
        {
            var testHosts = base.GetCollection(whereExpression, queryParams, sorting).ToList();
            SetNbrTimesRun(testHosts);
            return testHosts;
        }

        public override IEnumerable<TestHost> GetCollection(Expression<System.Func<TestHost, bool>> whereExpression, IPagingParams queryParams, IEnumerable<ISortingParams<TestHost>> sorting, IEnumerable<IFieldParam<TestHost>> selectFields)
        {
            var testHosts = base.GetCollection(whereExpression, queryParams, sorting, selectFields).ToList();
            SetNbrTimesRun(testHosts);
            return testHosts;
        }

        public override IEnumerable<TestHost> GetCollectionTruncated(Expression<System.Func<TestHost, bool>> whereExpression, IPagingParams queryParams, IEnumerable<ISortingParams<TestHost>> sorting, IEnumerable<IFieldParam<TestHost>> selectFields)
        {
            var testHosts = base.GetCollectionTruncated(whereExpression, queryParams, sorting, selectFields).ToList();
            SetNbrTimesRun(testHosts);
            return testHosts;
        }

        /// <summary>
        /// The optional arguments are passed through as given, so a call with no arguments counts
        /// runs for every host the base returns.
        /// </summary>
        public override IEnumerable<TestHost> GetCollectionNoLock(
            Expression<Func<TestHost, bool>> whereExpression = null,
            IPagingParams queryParams = null,
            IEnumerable<ISortingParams<TestHost>> sorting = null,
            IEnumerable<IFieldParam<TestHost>> selectFields = null)
        {
            var testHosts = base.GetCollectionNoLock(whereExpression, queryParams, sorting, selectFields).ToList();
            SetNbrTimesRun(testHosts);
            return testHosts;
        }

        public override IEnumerable<TestHost> GetCollectionWithCustomWhere(string customWhere)
        {
            // customWhere is passed to the base as text, unchanged; counting still happens
            // afterwards on the resulting list.
            var testHosts = base.GetCollectionWithCustomWhere(customWhere).ToList();
            SetNbrTimesRun(testHosts);
            return testHosts;
        }

        /// <summary>
        /// One repository call fetches run counts for all listed hosts, filtered by the request's
        /// project id, and each host is then matched by Id; a host missing from the result gets 0.
        /// Example: hosts 3 and 8 with a count only for 3 (NbrRuns 12) end with 12 and 0.
        /// </summary>
        private void SetNbrTimesRun(List<TestHost> hostCollection)
        {
            var projectId = _lorbevelRequestContext.ProjId;
            var counts = _testHostRunsRepository.GetTestHostsRuns(hostCollection.Select(x => x.Id).ToArray(), projectId).ToList();
            
            foreach (var host in hostCollection)
            {
                // FirstOrDefault scans the count list once per host, so the work grows with the
                // number of hosts times the number of counts.
                host.NbrTimesRun = counts.FirstOrDefault(x => x.Id == host.Id)?.NbrRuns ?? 0;
            }
        }
    }
}
