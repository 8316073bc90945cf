/*
 * Post-save rule that asks the test repository to recompute statistics for each test referenced by
 * the items of changed test runs. Both Process overloads take their items from the new entities
 * when those carry items and from the old ones otherwise. They flatten the items into one list and
 * hand it to UpdateStats. UpdateStats builds a comma-separated, de-duplicated string of positive
 * test ids and makes one bulk repository call. No state is kept between calls beyond the injected
 * repository.
 */
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestRun.Post
{
    using Common = ZALNETIA.Common;

    public class UpdateTestStats : IBizPostRule<Common.Domain.TestRun>, IBizPostBulkRule<Common.Domain.TestRun>
    {
        private readonly ITestRepository _testRepository;

        public UpdateTestStats(ITestRepository testRepository)
        {
            _testRepository = testRepository;
        }

        public void Process(Common.Domain.TestRun newEntity, Common.Domain.TestRun oldEntity)
        {
            List<Common.Domain.TestRunItem> testRunItems = null;
            // Items from the new entity take precedence; the old entity's items serve deletes or
            // saves without items.
            if (newEntity?.TestRunItems != null && newEntity.TestRunItems.Count() != 0)
            {
                // ToList copies the items so UpdateStats always receives a List, whatever sequence
                // type TestRunItems is.
                testRunItems = newEntity.TestRunItems.ToList();
            }
            else if (oldEntity?.TestRunItems != null && oldEntity.TestRunItems.Count() != 0)
            {
                testRunItems = oldEntity.TestRunItems.ToList();
            }
            // When neither entity has items, the list stays null and UpdateStats does nothing.
            UpdateStats(testRunItems);
        }

        public void Process(List<Common.Domain.TestRun> newEntities, List<Common.Domain.TestRun> oldEntities)
        {
            List<Common.Domain.TestRunItem> testRunItems = null;

            // Only entities that actually carry items count, so a new list whose entities have no
            // items falls back to the old list.
            if (newEntities != null && newEntities.Any(x => x.TestRunItems != null && x.TestRunItems.Length != 0))
            {
                // Items from all qualifying runs are merged into one list, e.g. runs with 2 and 3
                // items give 5, so a single bulk call covers the whole batch.
                testRunItems = newEntities
                    .Where(x => x.TestRunItems != null && x.TestRunItems.Length != 0)
                    .SelectMany(x => x.TestRunItems)
                    .ToList();
            }
            else if (oldEntities != null && oldEntities.Any(x => x.TestRunItems != null && x.TestRunItems.Length != 0))
            {
                testRunItems = oldEntities
                    .Where(x => x.TestRunItems != null && x.TestRunItems.Length != 0)
                    .SelectMany(x => x.TestRunItems)
                    .ToList();
            }
            UpdateStats(testRunItems);
        }

        private void UpdateStats(List<Common.Domain.TestRunItem> testRunItems)
        {
            if (testRunItems != null)
            {
                // If no item has a positive TestId, the repository is never called, so an empty id
                // string is not sent.
                if (testRunItems.Any(i => i.TestId > 0))
                {
                    // Skips non-positive ids and removes duplicates, e.g. items with TestIds 5, 5,
                    // 0 and 7 give "5,7".
                    var testIds = testRunItems
                        .Where(i => i.TestId > 0)
                        .Select(x => x.TestId.ToString()).Distinct();

                    _testRepository.UpdateTestStatsBulk(string.Join(",", testIds));
                }
            }
        }
    }
}
