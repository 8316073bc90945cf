/*
 * Builds the data for a test-run setup screen: a release picker and a list of test configurations,
 * both drawn from the items linked to one test or test set. Each public Get runs its work inside
 * the base class's ExecuteRequest. It first requires a test or test set id and read access to the
 * entity type, and returns an empty result if either is missing. The release picker loads all
 * active releases once, then turns the linked ones into a flat, depth-first tree, removing ids
 * from a shared list of linked ids as items are emitted. The configuration list adds, for each
 * active linked configuration, the latest finish date and the user tied to that finished run.
 */
namespace ralbeRio.Service.UI
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Linq.Expressions;

    using ralbeRio.Service.Contracts;
    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.UI.TestRunConfiguration;

    using ZALNETIA.Common;
    using ZALNETIA.Common.Constants;
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Domain;
    using ZALNETIA.Common.Security;
    using ZALNETIA.Core.Contracts.Business;
    using ZALNETIA.Core.Contracts.Caching;
    using ZALNETIA.Core.Contracts.Manager;

    /// <summary>
    /// The service for TestRunConfiguration
    /// </summary>
    public class TestRunConfigurationService : SecureRequestServiceBase
    {
        /// <summary>
        /// Reads the link rows that tie a test or test set to releases and test configurations.
        /// </summary>
        private readonly ILinkedItemManager _linkedItemsManager;
        private readonly IReleaseManager _releaseManager;
        private readonly ITestConfigurationManager _testConfigurationManager;
        private readonly ITestRunItemManager _testRunItemManager;
        private readonly ITestRunManager _testRunManager;
        /// <summary>
        /// Decodes release captions before they go into the picker items.
        /// </summary>
        private readonly IUnicodeHelper _unicodeHelper;

        /// <summary>
        /// Builds the column list so releases are loaded with only the fields the picker uses.
        /// </summary>
        private readonly IFieldsParamsFactory _fieldsParamsFactory;
        /// <summary>
        /// Checks read access on Release and TestConfiguration before any lookup is made.
        /// </summary>
        private readonly ISecurityProvider _securityProvider;

        /// <summary>
        /// Five dependencies go to the base class, and the rest are kept for the lookups below.
        /// </summary>
        public TestRunConfigurationService(
            ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            ILinkedItemManager linkedItemsManager,
            IReleaseManager releaseManager,
            ITestConfigurationManager testConfigurationManager,
            IFieldsParamsFactory fieldsParamsFactory,
            ISecurityProvider securityProvider,
            ITestRunItemManager testRunItemManager,
            ITestRunManager testRunManager,
            IQacServiceCache qacServiceCache,
            ICachingContext cachingContext,
            IUnicodeHelper unicodeHelper)
            : base(securityByRequestProvider,
                requestContext,
                notificationSendContext,
                qacServiceCache,
                cachingContext)
        {
            this._linkedItemsManager = linkedItemsManager;
            this._releaseManager = releaseManager;
            this._testConfigurationManager = testConfigurationManager;
            this._fieldsParamsFactory = fieldsParamsFactory;
            this._securityProvider = securityProvider;
            this._testRunItemManager = testRunItemManager;
            this._testRunManager = testRunManager;
            this._unicodeHelper = unicodeHelper;
        }

        public ComboboxResponse Get(TestRunConfigurationGetReleasesRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // A request with neither id, or a caller without release read access, gets an
                // empty zero-count response instead of an error.
                if (!(r.TestId.HasValue || r.TestSetId.HasValue) || !this._securityProvider.HasAccess(EntityCode.Release, AccessType.Read))
                {
                    return new ComboboxResponse
                    {
                        Total = 0,
                        Count = 0,
                        Items = new List<ComboboxItem>()
                    };
                }

                var items = new List<ComboboxItem>();
                var foundedReleasesCount = 0;

                // When both ids are given, TestId takes precedence over TestSetId.
                var linkedReleasesIds = this.GetLinkedEntitiesIds(r.TestId, r.TestSetId, EntityCode.Release);

                if (linkedReleasesIds.Any())
                {
                    // Loads every active release once so the tree walks below run over this list;
                    // a linked release that is inactive is not in it and is never shown.
                    var releases = this.GetReleasesFromDb();
                    if (releases.Any())
                    {
                        // First pass: linked releases at the root (no parent, or ParentId 0) are
                        // expanded with their whole subtree, and each emitted release is removed
                        // from linkedReleasesIds.
                        var parentLinkedReleases = releases.FindAll(x => linkedReleasesIds.Contains(x.Id) && (!x.ParentId.HasValue || x.ParentId == 0));
                        foreach (var parentRelease in parentLinkedReleases)
                        {
                            var addingCount = 0;
                            // addingCount counts every emitted item, including unlinked
                            // descendants, so Total is the number of items shown. Example: with
                            // linked ids [5, 9], root 5 has a Folder child 7 and a Release child
                            // 9, so the items are 5, 7, 9, the count is 3, and the list ends up
                            // empty.
                            var comboItems = this.CreateComboItemForRelease(parentRelease, releases, ref addingCount, ref linkedReleasesIds);
                            items.AddRange(comboItems);
                            foundedReleasesCount += addingCount;
                        }
                        // Second pass: handles linked ids still left, whose chain does not reach a
                        // linked root. Each turn removes at least the id at index 0, either
                        // directly or because the expansion from its top ancestor includes it, so
                        // the loop ends.
                        while (linkedReleasesIds.Any())
                        {
                            var addingCount = 0;

                            var releaseL = releases.Find(x => x.Id == linkedReleasesIds[0]);
                            if (releaseL == null)
                            {
                                linkedReleasesIds.RemoveAt(0);
                            }
                            else
                            {
                                // Example: 12 has parent 8, 8 has parent 4, 4 is inactive, and
                                // linked ids are {12, 8}. The walk from 12 finds 8, which is
                                // linked, then misses 4 and stops, so 8 is expanded and 12 is
                                // emitted beneath it.
                                var topRelease = this.FindTopLinkedAncestor(releaseL, releases, linkedReleasesIds);
                                var comboItems = this.CreateComboItemForRelease(topRelease, releases, ref addingCount, ref linkedReleasesIds);
                                foundedReleasesCount += addingCount;
                                items.AddRange(comboItems);
                            }
                        }
                    }
                }

                return new ComboboxResponse
                {
                    Total = foundedReleasesCount,
                    Count = foundedReleasesCount,
                    Items = items
                };
            });
        }

        public TestRunConfigurationTestConfigResponseCollection Get(TestRunConfigurationGetTestConfigRequest request)
        {
            return this.ExecuteRequest(request, r =>
            {
                var response = new TestRunConfigurationTestConfigResponseCollection
                {
                    Metadata = new CollectionResponseMetadata
                    {
                        ResultSet = new ResultSetMetadata()
                    },
                    Results = new List<TestRunConfigurationTestConfigResponse>()
                };

                // Same guard as for releases, using TestConfiguration access.
                if (!(r.TestId.HasValue || r.TestSetId.HasValue) || !this._securityProvider.HasAccess(EntityCode.TestConfiguration, AccessType.Read))
                {
                    return response;
                }

                var linkedTestConfigIds = this.GetLinkedEntitiesIds(r.TestId, r.TestSetId, EntityCode.TestConfiguration).ToArray();

                // No linked configurations means the configuration query is skipped entirely.
                if (!linkedTestConfigIds.Any())
                {
                    return response;
                }

                // Configurations that are linked but inactive are dropped here.
                var configurations =
                    this._testConfigurationManager.GetCollection(
                        x => linkedTestConfigIds.Contains(x.Id) && x.IsActive);

                foreach (var conf in configurations)
                {
                    // Two lookups run for each configuration: the latest finish date, then the row
                    // holding it. A ReleaseId, when given, narrows both.
                    var dateRunAndRunBy = this.GetDateRunAndRunBy(r.TestId, r.TestSetId, r.ReleaseId, conf.Id);

                    var responseConfiguration = new TestRunConfigurationTestConfigResponse
                    {
                        Configuration = conf.Title,
                        Description = conf.Description,
                        Id = conf.Id,
                        LastRunByName = dateRunAndRunBy.Item2,
                        LastRunDate = dateRunAndRunBy.Item1,
                        Browser = conf.Browser,
                        IsCBT = conf.IsCBT,
                        OperatingSystem = conf.OperatingSystem,
                        Resolution = conf.Resolution
                    };

                    response.Results.Add(responseConfiguration);
                }

                // Count and Total both equal the number of results because no paging is applied.
                response.Metadata.ResultSet.Count = response.Results.Count;
                response.Metadata.ResultSet.Total = response.Results.Count;

                return response;
            });
        }

        /// <summary>
        /// Recursively emits a release and then all of its descendants in depth-first order. It
        /// adds the number emitted to foundedReleasesCount and removes each emitted id from
        /// linkedReleasesIds.
        /// </summary>
        private List<ComboboxItem> CreateComboItemForRelease(
                Release parentRelease,
                List<Release> releases,
                ref int foundedReleasesCount,
                ref List<int> linkedReleasesIds)
        {
            var comboboxItems = new List<ComboboxItem>();

            var releaseComboItem = new ComboboxItem
            {
                Value = parentRelease.Id.ToString(),
                Caption = this._unicodeHelper.Decode(parentRelease.FullReleaseNameWithFolder),
                Type = parentRelease.ReleaseType,
                IsActive = parentRelease.IsActive
            };

            comboboxItems.Add(releaseComboItem);

            // Children are all releases whose ParentId is this release, whether linked or not.
            var childReleases = releases.Where(x => x.ParentId.HasValue && x.ParentId.Value == parentRelease.Id);
            foundedReleasesCount++;
            // RemoveAll also clears duplicate ids, which arise when the same link appears more
            // than once.
            linkedReleasesIds.RemoveAll(x => x == parentRelease.Id);

            if (!childReleases.Any())
            {
                return comboboxItems;
            }

            // Folders come before releases, and each group is sorted by SeqNum and then
            // ReleaseName. A child whose ReleaseType is neither value is not emitted, nor is its
            // subtree.
            var typeOneChild = childReleases.Where(x => x.ReleaseType == ReleaseType.Folder.ToString());
            var typeTwoChild = childReleases.Where(x => x.ReleaseType == ReleaseType.Release.ToString());
            var sortedChildReleases = new List<Release>();
            if (typeOneChild.Any())
            {
                sortedChildReleases.AddRange(typeOneChild.OrderBy(x => x.SeqNum).ThenBy(x => x.ReleaseName).ToList());
            }

            if (typeTwoChild.Any())
            {
                sortedChildReleases.AddRange(typeTwoChild.OrderBy(x => x.SeqNum).ThenBy(x => x.ReleaseName).ToList());
            }

            var childCountRecursive = 0;
            // This is the same list object, so removals made through RemoveAll in the recursion
            // are already visible to the caller, and the ref reassignment keeps that reference.
            var linkedReleasesIdsL = linkedReleasesIds;
            foreach (var release in sortedChildReleases)
            {
                comboboxItems.AddRange(this.CreateComboItemForRelease(release, releases, ref childCountRecursive, ref linkedReleasesIdsL));
            }

            // The children's count is added once after the loop; each recursive call already
            // includes its own subtree.
            foundedReleasesCount += childCountRecursive;
            linkedReleasesIds = linkedReleasesIdsL;

            return comboboxItems;
        }

        /// <summary>
        /// Walks up the parent chain and returns the highest ancestor that is in linkedReleasesIds,
        /// skipping unlinked levels along the way. If no ancestor is linked, it returns the release
        /// itself. The walk stops at a parent id not found among the active releases.
        /// </summary>
        private Release FindTopLinkedAncestor(Release release, List<Release> releases, List<int> linkedReleasesIds)
        {
            var top = release;
            var current = release;
            while (current.ParentId.HasValue)
            {
                var parentId = current.ParentId.Value;
                current = releases.Find(x => x.Id == parentId);
                if (current == null)
                {
                    break;
                }

                if (linkedReleasesIds.Contains(current.Id))
                {
                    top = current;
                }
            }

            return top;
        }

        private List<Release> GetReleasesFromDb()
        {
            // Only these columns are requested. Id, ParentId, ReleaseType and SeqNum drive the
            // tree, and the name and IsActive fill the item.
            var fields = new List<string>
            {
                "Id",
                "ParentId",
                "ReleaseType",
                "FullReleaseNameWithFolder",
                "IsActive",
                "SeqNum"
            };

            var releaseFieldsParams = this._fieldsParamsFactory.CreateFieldsParams<Release>(fields);

            // The filter keeps only active releases; the two null arguments are passed through as
            // given.
            return this._releaseManager.GetCollection(x => x.IsActive, null, null, releaseFieldsParams).ToList();
        }

        /// <summary>
        /// Returns LinkedFkId for every link row from the test, or else the test set, to the given
        /// entity type. Duplicate rows give duplicate ids. Callers ensure that one of the ids is
        /// present; with neither, the condition stays null.
        /// </summary>
        private List<int> GetLinkedEntitiesIds(int? testId, int? testSetId, EntityCode linkedEntityCode)
        {
            Expression<Func<LinkedItem, bool>> condition = null;

            if (testId.HasValue)
            {
                condition = x => x.EntityCode == EntityCode.Test.ToString() && x.FKId == testId.Value && x.LinkedEntityCode == linkedEntityCode.ToString();
            }
            else if (testSetId.HasValue)
            {
                condition = x => x.EntityCode == EntityCode.TestSet.ToString() && x.FKId == testSetId.Value && x.LinkedEntityCode == linkedEntityCode.ToString();
            }

            var linkedIds = this._linkedItemsManager.GetCollection(condition).Select(x => x.LinkedFkId).ToList();

            return linkedIds;
        }

        private DateTime? GetMaxDateFinished(int? testId, int? testSetId, int? releaseId, int testConfigId)
        {
            DateTime? maxDateFinished = null;

            // For a test the latest date comes from TestRunItem rows; for a test set it comes from
            // TestRun rows.
            if (testId.HasValue)
            {
                Expression<Func<TestRunItem, bool>> condition = x => x.TestId == testId && x.TestConfigId == testConfigId;

                if (releaseId.HasValue)
                {
                    condition = condition.And(x => x.ReleaseId == releaseId);
                }

                maxDateFinished = this._testRunItemManager.Max(x => x.DateFinished, condition);
            }
            else if (testSetId.HasValue)
            {
                Expression<Func<TestRun, bool>> condition = x => x.TestSetId == testSetId && x.TestConfigId == testConfigId;

                if (releaseId.HasValue)
                {
                    condition = condition.And(x => x.ReleaseId == releaseId);
                }

                maxDateFinished = this._testRunManager.Max(x => x.DateFinished, condition);
            }

            return maxDateFinished;
        }

        /// <summary>
        /// Returns the latest finish date together with the user tied to that run, or (null, empty
        /// string) when there is none.
        /// </summary>
        private Tuple<DateTime?, string> GetDateRunAndRunBy(int? testId, int? testSetId, int? releaseId, int testConfigId)
        {
            DateTime? retDateFinished = null;
            var retRun = string.Empty;

            var maxDateFinished = this.GetMaxDateFinished(testId, testSetId, releaseId, testConfigId);

            // No finished run for this configuration means no second query is made.
            if (!maxDateFinished.HasValue)
            {
                return new Tuple<DateTime?, string>(retDateFinished, retRun);
            }

            if (testId.HasValue)
            {
                // DateFinished is nullable on run items, so unfinished items are excluded by the
                // null check.
                Expression<Func<TestRunItem, bool>> condition = x => x.TestId == testId && x.TestConfigId == testConfigId && x.DateFinished != null;

                if (releaseId.HasValue)
                {
                    condition = condition.And(x => x.ReleaseId == releaseId);
                }

                // Matching compares the dates as text to the second in the invariant culture, so
                // fractions of a second are ignored and the first match is taken. Example:
                // 14:03:07.250 and 14:03:07.900 both format as 14:03:07 and match each other.
                var testRunItem = this._testRunItemManager.GetCollection(condition).FirstOrDefault(x => x.DateFinished.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) == maxDateFinished.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture));

                if (testRunItem != null)
                {
                    retDateFinished = testRunItem.DateFinished;
                    // For a test, the reported user is whoever last updated the item's status.
                    retRun = testRunItem.StatusUpdatedByUserName;
                }
            }
            else if (testSetId.HasValue)
            {
                // DateFinished on test runs is not nullable, so runs whose DateFinished is
                // DateTime.MinValue are excluded.
                Expression<Func<TestRun, bool>> condition = x => x.TestSetId == testSetId && x.TestConfigId == testConfigId && x.DateFinished != DateTime.MinValue;

                if (releaseId.HasValue)
                {
                    condition = condition.And(x => x.ReleaseId == releaseId);
                }

                var testRun = this._testRunManager.GetCollection(condition).FirstOrDefault(x => x.DateFinished.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) == maxDateFinished.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture));

                if (testRun != null)
                {
                    retDateFinished = testRun.DateFinished;
                    // For a test set, the reported user is the run's creator.
                    retRun = testRun.CreateUserName;
                }
            }

            // If no row matched the maximum date, the result is still (null, empty string).
            return new Tuple<DateTime?, string>(retDateFinished, retRun);
        }
    }
}
