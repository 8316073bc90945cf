/*
 * Turns due test schedules into test runs. ProcessTestSchedules picks active schedules whose date
 * window and day list cover today and whose run time has passed since they were last handled. For
 * each one it checks the host, skips the schedule while an earlier run of it is unfinished, and
 * creates one run per linked test or test set. Outcomes are written as notes on the schedule and
 * to the log, and the context provider's entity info is reset before each note, run creation and
 * update. When a schedule is handled without an exception, its LastScheduleDate is set to now,
 * which IsReadyToProcess uses so it is not picked again today.
 */
using System;
using System.Linq;
using System.Threading;
using BatchJobs.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using qacServiceManager.Logger.Inteface;
using qacServiceManager.Logger;

namespace BatchJobs
{
    public class TestSchedulesProcessor
    {
        private readonly ITestScheduleRepository _testScheduleRepository;
        private readonly ITestHostRepository _testHostRepository;
        private readonly ILinkedItemRepository _linkedItemRepository;
        private readonly ITestRepository _testRepository;
        private readonly ITestSetRepository _testSetRepository;
        private readonly ITestSetItemRepository _testSetItemRepository;
        private readonly INotesManager _notesManager;
        private readonly ITestRunManager _testRunManager;
        private readonly ITestScheduleManager _testScheduleManager;
        private readonly INLogger _logger;
        private readonly IContextProvider _contextProvider;

        public TestSchedulesProcessor(ITestScheduleRepository testScheduleRepository, ITestHostRepository testHostRepository, ILinkedItemRepository linkedItemRepository, ITestRepository testRepository, ITestSetRepository testSetRepository, ITestSetItemRepository testSetItemRepository, INotesManager notesManager, ITestRunManager testRunManager, ITestScheduleManager testScheduleManager, INLogger logger, IContextProvider contextProvider)
        {
            _testScheduleRepository = testScheduleRepository;
            _testHostRepository = testHostRepository;
            _linkedItemRepository = linkedItemRepository;
            _testRepository = testRepository;
            _testSetRepository = testSetRepository;
            _testSetItemRepository = testSetItemRepository;
            _notesManager = notesManager;
            _testRunManager = testRunManager;
            _testScheduleManager = testScheduleManager;
            _logger = logger;
            _contextProvider = contextProvider;
        }

        /// <summary>
        /// Errors in one schedule are logged and the loop moves on to the next. Cancellation is
        /// checked only after a schedule is finished, so the schedule in progress is always
        /// completed before the method returns.
        /// </summary>
        public void ProcessTestSchedules(CancellationToken cancellationToken, string appCode, string connectionString)
        {
            _logger.LogDebug($"The {nameof(ProcessTestSchedules)} job has started. AppCode: {appCode}, ConnectionString: {connectionString.ClearConnectionString()}.");

            // Abbreviated day name in the current culture, such as "Mon". It is matched as a
            // substring of DaysRun unless DaysRun is exactly "(All Days)".
            var dayOfWeek = DateTime.Today.ToString("ddd");
            
            // A null DateBegin or DateEnd leaves that side of the window open. IsReadyToProcess is
            // then applied as a delegate to the collection the repository returns.
            var schedulesToProcess = _testScheduleRepository
                .GetCollection(x => x.IsActive
                                    && (x.DateBegin == null || x.DateBegin <= DateTime.Today)
                                    && (x.DateEnd == null || x.DateEnd >= DateTime.Today)
                                    && (x.DaysRun == "(All Days)" || x.DaysRun.Contains(dayOfWeek)))
                .Where(IsReadyToProcess).ToList();

            _logger.LogDebug($"Test schedules to process: {schedulesToProcess.Count()}.");
            
            foreach (var schedule in schedulesToProcess)
            {
                try
                {
                    // The context is set to the schedule's project before any repository or
                    // manager call made for this schedule.
                    _contextProvider.FillContext(3, schedule.ProjectId);
                    
                    // A schedule without a host skips the host check. An inactive host only adds a
                    // note, and the schedule is still stamped below.
                    if (!schedule.HostId.HasValue || IsActive(schedule.HostId.Value, _testHostRepository))
                    {
                        _logger.LogDebug($"Processing the test schedule with the ID {schedule.Id}. HostId: {schedule.HostId?.ToString() ?? "null"}, UpdateUserId: {schedule.UpdateUserId}, Agents: {schedule.Agents}.");
                        ProcessTestSchedule(schedule);
                    }
                    else
                    {
                        AddNote(schedule.Id, $"The test run was not created, because the host with the ID {schedule.HostId} is not active.");
                        _logger.LogDebug($"The test schedule with the ID {schedule.Id} cannot be processed because the host is not active. HostId: {schedule.HostId}, UpdateUserId: {schedule.UpdateUserId}.");
                    }
                    
                    // Entity info is pointed back at this schedule before the update, because
                    // AddNote and run creation switch it to other entities in between.
                    _contextProvider.SetEntityInfo(EntityCode.TestSchedules, schedule.Id);
                    schedule.LastScheduleDate = DateTime.Now;
                    _testScheduleManager.Update(schedule);
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex);
                }

                if (cancellationToken.IsCancellationRequested)
                {
                    _logger.LogDebug("The operation was stopped by the user or due to a timeout.");
                    return;
                }
            }
        }

        /// <summary>
        /// A schedule is due when today's run time has passed and its last processing (or its
        /// creation, if it was never processed) came before today's run time. Only the time of day
        /// of TimeRun is used. Example: TimeRun "14:00", now 15:10, LastScheduleDate yesterday at
        /// 14:05. Then 14:00 ≤ 15:10 and yesterday 14:05 &lt; today 14:00, so it runs. Once it is
        /// stamped today at 15:10, it fails the second test until tomorrow.
        /// </summary>
        private bool IsReadyToProcess(TestSchedule schedule)
        {
            var timeRun = Convert.ToDateTime(schedule.TimeRun).TimeOfDay;
            var timeToRun = DateTime.Today + timeRun;
            var lastProcessed = schedule.LastScheduleDate ?? schedule.DateCreated;
             
            return timeRun <= DateTime.Now.TimeOfDay && lastProcessed < timeToRun;
        }

        /// <summary>
        /// The whole schedule is skipped while one of its earlier runs is unfinished. Otherwise a
        /// configuration is resolved once, and every qualifying link is processed with it.
        /// </summary>
        private void ProcessTestSchedule(TestSchedule schedule)
        {
            if (HasRunningTestRuns(schedule.HostId, schedule.Id))
            {
                AddNote(schedule.Id, "Schedule processing has been skipped, because one of the previously added test runs was not finished.");
                _logger.LogDebug($"Processing of linked items has been skipped, because one of the previously added test runs was not finished. ScheduleId: {schedule.Id}, HostId: {schedule.HostId?.ToString() ?? "null"}, UpdateUserId: {schedule.UpdateUserId}.");
                return;
            }
            
            // Only links from this schedule to tests or test sets count; links to other entity
            // types are ignored.
            var scheduleLinks = _linkedItemRepository.GetCollection(x => x.FKId == schedule.Id && x.EntityCode == EntityCode.TestSchedules.ToString() && (x.LinkedEntityCode == EntityCode.Tests.ToString() || x.LinkedEntityCode == EntityCode.TestSets.ToString()));

            if (scheduleLinks.Any())
            {
                _logger.LogDebug($" {scheduleLinks.Count()} linked items were found for the test schedule with the ID {schedule.Id}.");
                
                var configId = schedule.TestConfigId;
                
                // With no configuration of its own, the schedule uses one linked to its host,
                // taking the highest linked ID if there are several. It stays null when there is
                // no host or the host has no such link.
                if (!configId.HasValue && schedule.HostId.HasValue)
                {
                    configId = GetItemIdByLinkedItem(schedule.HostId.Value, schedule.ProjectId, EntityCode.TestHosts, EntityCode.TestConfigurations);
                } 

                // An exception from one link leaves this loop and is caught by
                // ProcessTestSchedules. The remaining links are then not processed, and
                // LastScheduleDate is not updated for this schedule.
                foreach (var scheduleLink in scheduleLinks)
                {
                    _logger.LogDebug($"Processing the linked item with the ID: {scheduleLink.Id}, EntityCode: {scheduleLink.LinkedEntityCode}, FKId: {scheduleLink.LinkedFkId}, ProjId: {scheduleLink.ProjectId}.");
                    ProcessLinkedItem(scheduleLink, schedule.HostId, configId, schedule.ReleaseId, schedule.ProjectId, schedule.UpdateUserId, schedule.Id, schedule.Agents);
                }
            }
            else
            {
                AddNote(schedule.Id, "The test run was not created because no linked items were found.");
                _logger.LogDebug($"No linked items were found for the test schedule with the ID {schedule.Id}. HostId: {schedule.HostId?.ToString() ?? "null"}, UpdateUserId: {schedule.UpdateUserId}.");
            }
        }

        /// <summary>
        /// Creates one run for a link and records the result as a note. An inactive linked test or
        /// test set, or a test set without active items, gets a note instead of a run. An
        /// unparsable entity code or a null run from the manager is thrown as an exception.
        /// </summary>
        private void ProcessLinkedItem(LinkedItem scheduleLink, int? hostId, int? configId, int? releaseId, int projectId, int updateUserId, int scheduleId, string agents)
        {
            if (IsLinkedItemActive(scheduleLink, out var testId, out var testSetId))
            {
                if (!Enum.TryParse(scheduleLink.LinkedEntityCode, out EntityCode entityCode)) throw new Exception($"'{scheduleLink.LinkedEntityCode}' is an unknown entity code.");

                // releaseId is a parameter, so a release found here from the linked item's own
                // release links (highest ID wins) applies only to this link.
                if (!releaseId.HasValue) releaseId = GetItemIdByLinkedItem(scheduleLink.LinkedFkId, projectId, entityCode, EntityCode.Releases);
                
                if (testSetId.HasValue && !TestSetContainsActiveTests(testSetId.Value))
                { 
                    AddNote(scheduleId, "The test run was not created because the linked test set does not contain any active tests.");
                    _logger.LogDebug("The test run was not created because the linked test set does not contain any active tests.");
                    return; 
                } 
                
                _logger.LogDebug($"Creating a new test run with the following parameters: TestSetId: {testSetId?.ToString() ?? "null"}, ConfigID: {configId?.ToString() ?? "null"}, ReleaseId: {releaseId?.ToString() ?? "null"}, ProjId: {scheduleLink.ProjectId}, UpdateUserId: {updateUserId}, TestId: {testId?.ToString() ?? "null"}, HostId: {hostId?.ToString() ?? "null"}, ScheduleId: {scheduleId}.");
                
                _contextProvider.SetEntityInfo(EntityCode.TestRuns);
                // A test set ID of 0 marks a single-test run; HasRunningTestRuns reads a TestSetId
                // of 0 the same way.
                var testRun = _testRunManager.CreateRun(testId, testSetId ?? 0, configId, releaseId, hostId, scheduleId, null, false, false, null);

                if (testRun != null)
                {
                    _logger.LogDebug($"Updating the test run agent. RunId: {testRun.Id}, Agents: {agents}.");

                    // Entity info is pointed at the new run before it is updated with the
                    // schedule's agents.
                    _contextProvider.SetEntityInfo(EntityCode.TestRuns, testRun.Id);
                    testRun.Agents = agents;
                    _testRunManager.Update(testRun);
                    
                    AddNote(scheduleId, $"The test run was created successfully. Test run ID: {testRun.Id}.");
                    _logger.LogDebug($"The test run was created successfully. Test run ID: {testRun.Id}.");
                }
                else
                {
                    throw new Exception("Unknown error in sp_Add_TestRuns. The test run was not created (the returned RunID is null).");
                }
            }
            else
            {
                var entityName = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(EntityCodeUtilities.ToEntityCode(scheduleLink.LinkedEntityCode));
                AddNote(scheduleId, $"The test run was not created because the {entityName} with the ID {scheduleLink.LinkedFkId} is not active.");
                _logger.LogDebug($"The test run was not created because the {entityName} with the ID {scheduleLink.LinkedFkId} is not active.");
            }
        }

        /// <summary>
        /// Any linked entity code other than TestSets is treated as a test. Exactly one of the two
        /// outputs gets the linked ID, and the other is null.
        /// </summary>
        private bool IsLinkedItemActive(LinkedItem link, out int? testId, out int? testSetId)
        {
            if (EntityCodeUtilities.ToEntityCode(link.LinkedEntityCode) == EntityCode.TestSets)
            {
                testId = null;
                testSetId = link.LinkedFkId;
                return IsActive(testSetId.Value, _testSetRepository);
            }

            testId = link.LinkedFkId;
            testSetId = null;
            return IsActive(testId.Value, _testRepository);
        }

        private bool TestSetContainsActiveTests(int testSetId) => _testSetItemRepository.GetCollection(x => x.TestSetId == testSetId && x.IsActive && x.TestIsActive).Any();

        /// <summary>
        /// A missing entity, or any failure during the lookup, is logged and counted as active, so
        /// processing continues as if the item were usable.
        /// </summary>
        private bool IsActive<TEntity>(int entityId, IDataRepository<TEntity, int> repository) where TEntity : class, IIdentifiableEntity<int>, IEntity, IHasIsActive, new()
        {
            try
            {
                var entity = repository.Get(entityId);

                if (entity == null)
                {
                    var entityName = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(ZALNETIA.Common.Extensions.EntityExtension.GetEntityCode<TEntity>());
                    throw new Exception($"The entity {entityName} with the ID {entityId} was not found.");
                }

                return entity.IsActive;
            }
            catch (Exception e)
            {
                _logger.LogError(e);
                return true;
            }
        }

        private void AddNote(int scheduleId, string description)
        {
            _contextProvider.SetEntityInfo(EntityCode.TestSchedules, scheduleId);
            
            var note = new Note
            {
                FKId = scheduleId,
                EntityCode = EntityCode.TestSchedules.ToString(),
                Description = description
            };

            _notesManager.Add(note);
        }

        /// <summary>
        /// Looks for a run of this schedule with status Awaiting Run, In Progress or Paused whose
        /// host and link still match. A test-set run matches when its host equals the schedule's
        /// host and the schedule still links that test set. A single-test run is checked through
        /// its first item's test instead.
        /// </summary>
        private bool HasRunningTestRuns(int? hostId, int scheduleId)
        {
            _contextProvider.SetEntityInfo(EntityCode.TestRuns);
            
            var runningRuns = _testRunManager.GetCollection(x => (x.StatusCode == "Awaiting Run" || x.StatusCode == "In Progress" || x.StatusCode == "Paused") && x.ScheduleId == scheduleId);

            foreach (var run in runningRuns)
            {
                var projectId = run.ProjectId;

                if (run.TestSetId != 0)
                {
                    if (run.HostId == hostId && _linkedItemRepository.IsLinkExists(projectId, run.TestSetId, EntityCode.TestSets, scheduleId, EntityCode.TestSchedules)) return true;
                    continue;
                }
                
                // Only the first item is checked. A run whose item list is null is passed over.
                var testRunItem = run.TestRunItems?[0];

                if (testRunItem != null)
                {
                    var test = _testRepository.Get(testRunItem.TestId);
                    // The expected host is the schedule's host, falling back to the test's own
                    // host, for an automated test, and null for a manual one. Example: schedule
                    // host null and automated test with HostId 7 gives 7; a manual test gives
                    // null.
                    var hostIdToCheck = test.IsAutomated ? (hostId ?? test.HostId) : null;
                    
                    if (run.HostId == hostIdToCheck && _linkedItemRepository.IsLinkExists(projectId, testRunItem.TestId, EntityCode.Tests, scheduleId, EntityCode.TestSchedules)) return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the largest LinkedFkId among links of the given kind from fkId in the project,
        /// or null when there are none. For example, links to 4 and 9 give 9.
        /// </summary>
        private int? GetItemIdByLinkedItem(int fkId, int projectId, EntityCode entityCode, EntityCode linkedEntityCode)
        {
            var linkedItems = _linkedItemRepository.GetCollection(x => x.ProjectId == projectId && x.FKId == fkId && x.EntityCode == entityCode.ToString() && x.LinkedEntityCode == linkedEntityCode.ToString()).ToList();

            return !linkedItems.Any() ? null : (int?)linkedItems.OrderByDescending(x => x.LinkedFkId).First().LinkedFkId;
        }
    }
}
