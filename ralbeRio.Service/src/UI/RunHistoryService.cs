/*
 * Answers read-only run history queries: finding a run to resume, run or run-item history for a
 * test, test set, configuration or host, and the number of active runs in a test set. Every public
 * Get overload does its work inside the base ExecuteRequest. Each one builds an expression
 * predicate and queries the test run or test run item manager. All but the resume lookup and the
 * active-run count then map the entities to response DTOs and pass each result through the unicode
 * helper's Decode. The paged overloads get their filter, paging and sorting from the service
 * helpers, and they count with the same predicate used for the page query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Entity;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.RunHistory;
using ralbeRio.Service.Entity.UI.TestRun;
using ralbeRio.Service.Entity.UI.TestRunItem;
using System.Linq.Expressions;
using ralbeRio.Service.Contracts;

// ReSharper disable PossibleMultipleEnumeration
namespace ralbeRio.Service.UI
{
	/// <summary>
	/// Instances hold only the injected dependencies, so overloads share no per-request state
	/// beyond what the base class and request context supply.
	/// </summary>
	public class RunHistoryService : SecureRequestServiceBase
	{
		private readonly ITestRunManager _testRunManager;
		private readonly ITestRunItemManager _testRunItemManager;
		private readonly IServiceHelpers _serviceHelpers;
		private readonly IDtoMapper _mapper;
		private readonly ILorbevelRequestContext _requestContext;
		private readonly IUnicodeHelper _unicodeHelper;
		private readonly ISortingParamsFactory _sortingParamsFactory;

		public RunHistoryService(
			ISecurityByRequestProvider securityByRequestProvider,
			ITestRunManager testRunManager,
			IDtoMapper mapper,
			ILorbevelRequestContext requestContext,
			INotificationSendContext notificationSendContext,
			IUnicodeHelper unicodeHelper,
			ITestRunItemManager testRunItemManager,
			IServiceHelpers serviceHelpers,
			IQacServiceCache qacServiceCache,
			ICachingContext cachingContext,
			ISortingParamsFactory sortingParamsFactory
			)
			: base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
		{
			_testRunManager = testRunManager;
			_mapper = mapper;
			_requestContext = requestContext;
			_unicodeHelper = unicodeHelper;
			_testRunItemManager = testRunItemManager;
			_serviceHelpers = serviceHelpers;
			_sortingParamsFactory = sortingParamsFactory;
		}

		public TestRunResponseSingle Get(TestRunToResumeGetRequest request)
		{
			return ExecuteRequest(request, r =>
			{
				// Only runs in one of these two status codes count as resumable, and every branch
				// below narrows this predicate further.
				Expression<Func<TestRun, bool>> expression = x => x.StatusCode == "Awaiting Run" || x.StatusCode == "In Progress";
				var orderByExpressions = _sortingParamsFactory.CreateSortingParams<TestRun>(x => x.Id, false);
				var testRuns = new List<TestRun>();

				// Comparing a nullable id with 0 is false when it is null, so a missing or
				// non-positive TestId falls through to the TestSetId check.
				if (r.TestId > 0)
				{
					var testId = r.TestId.Value;
					// The ids are copied into an array first, so the Contains in the next
					// predicate checks against a fixed set of run ids.
					var testRunsIds = _testRunItemManager.GetCollection(x => x.TestId == testId).Select(x => x.TestRunId).ToArray();
					expression = expression.And(x => testRunsIds.Contains(x.Id));
					testRuns = _testRunManager.GetCollection(expression, orderByExpressions).ToList();
				}
				else if (r.TestSetId > 0)
				{
					var testSetId = r.TestSetId.Value;
					expression = expression.And(x => x.TestSetId == testSetId);
					testRuns = _testRunManager.GetCollection(expression, orderByExpressions).ToList();
				}

				// This also covers a request where neither TestId nor TestSetId is positive,
				// because testRuns is then still empty.
				if (!testRuns.Any())
				{
					throw new NotFoundException("The test run was not found.");
				}

				// A run created by the current user wins; otherwise the first run in the Id
				// ordering from above is returned.
				var testRun = testRuns.FirstOrDefault(x => x.CreateUserId == _requestContext.UserId) ?? testRuns.FirstOrDefault();

				return _mapper.MapToResponse<TestRunResponseSingle, TestRun>(testRun);
			});
		}

		public CollectionResponseBase<TestRunResponseSingle> Get(TestTestRunHistoryGetRequest request)
		{
			return ExecuteRequest(request, r =>
			{
				// The run ids are left as a deferred query, so they are evaluated wherever the
				// predicate below is evaluated.
				var items = _testRunItemManager.GetCollection(x => x.TestId == r.Id).Select(x => x.TestRunId).AsEnumerable();
				Expression<Func<TestRun, bool>> expression = x => items.Contains(x.Id);
				expression = expression.And(_serviceHelpers.GetFilterExpression<TestRunResponseSingle, TestRun>(r));
				var paging = _serviceHelpers.GetPagingParams(r);
				var sorting = _serviceHelpers.GetSortingParams<TestRunResponseSingle, TestRun>(r, r.SaveSettings);
				var testRun = _testRunManager.GetCollection(expression, paging, sorting).ToList();
				// The count uses the predicate without paging, so it gives the total of all
				// matching runs rather than the size of the page.
				var recordsCount = _testRunManager.Count(expression);
				var dtos = _mapper.MapToResponse<TestRunResponseSingle, TestRun>(testRun, paging, recordsCount);

				// The null-conditional guard lets a null mapper result or empty result list pass
				// through without decoding.
				if (dtos?.Results != null)
				{
					foreach (var res in dtos.Results)
					{
						_unicodeHelper.Decode(res);
					}
				}

				return dtos;
			});
		}

		public CollectionResponseBase<TestRunItemResponseSingle> Get(TestTestRunItemHistoryGetRequest request)
		{
			return ExecuteRequest(request, r =>
			{
				Expression<Func<TestRunItem, bool>> expression = x => x.TestId == r.Id;
				expression = expression.And(_serviceHelpers.GetFilterExpression<TestRunItemResponseSingle, TestRunItem>(r));
				var paging = _serviceHelpers.GetPagingParams(r);
				
				// The sort list is forced to start with "DateStarted desc" unless some entry
				// already starts with DateStarted. For example, ["Name asc"] becomes ["DateStarted
				// desc", "Name asc"], while ["DateStarted asc"] stays as it is. This changes the
				// request's own list before it reaches GetSortingParams.
				if (r.Sorting != null)
				{
					if (!r.Sorting.Any(x => x.StartsWith("DateStarted")))
					{
						r.Sorting.Insert(0, "DateStarted desc");
					}
				}
				else
				{
					r.Sorting = new List<string> {"DateStarted desc"};
				}

				var sorting = _serviceHelpers.GetSortingParams<TestRunItemResponseSingle, TestRunItem>(r, r.SaveSettings);
				var testRunItems = _testRunItemManager.GetCollection(expression, paging, sorting);
				// The total comes from the filtered predicate alone, so paging the results does
				// not shrink it.
				var recordsCount = _testRunItemManager.Count(expression);
				var dtos = _mapper.MapToResponse<TestRunItemResponseSingle, TestRunItem>(testRunItems, paging, recordsCount);

				if (dtos?.Results != null)
				{
					foreach (var res in dtos.Results)
					{
						_unicodeHelper.Decode(res);
					}
				}

				return dtos;
			});
		}

		public CollectionResponseBase<TestRunResponseSingle> Get(TestSetRunHistoryGetRequest request)
		{
			return ExecuteRequest(request, r =>
			{
				Expression<Func<TestRun, bool>> expression = x => x.TestSetId == r.Id;
				expression = expression.And(_serviceHelpers.GetFilterExpression<TestRunResponseSingle, TestRun>(r));
				var paging = _serviceHelpers.GetPagingParams(r);

				// This uses the same DateStarted default as the run-item history above, applied
				// here to the test set's runs.
				if (r.Sorting != null)
				{
					if (!r.Sorting.Any(x => x.StartsWith("DateStarted")))
					{
						r.Sorting.Insert(0, "DateStarted desc");
					}
				}
				else
				{
					r.Sorting = new List<string> { "DateStarted desc" };
				}

				var sorting = _serviceHelpers.GetSortingParams<TestRunResponseSingle, TestRun>(r, r.SaveSettings);
				var testRun = _testRunManager.GetCollection(expression, paging, sorting).ToList();
				var recordsCount = _testRunManager.Count(expression);
				var dtos = _mapper.MapToResponse<TestRunResponseSingle, TestRun>(testRun, paging, recordsCount);

				if (dtos?.Results != null)
				{
					foreach (var res in dtos.Results)
					{
						_unicodeHelper.Decode(res);
					}
				}

				return dtos;
			});
		}

		public CollectionResponseBase<TestRunResponseSingle> Get(TestConfigurationRunHistoryGetRequest request)
		{
			return ExecuteRequest(request, rq =>
			{
				// No paging or sorting is applied here, and the total passed to the mapper comes
				// from enumerating the whole result.
				var testRun = _testRunManager.GetCollection(x => x.TestConfigId == rq.Id);
				var runPagin = _mapper.MapToResponse<TestRunResponseSingle, TestRun>(testRun, null, testRun.Count());
				if (runPagin?.Results != null)
				{
					foreach (var res in runPagin.Results)
					{
						_unicodeHelper.Decode(res);
					}
				}
				return runPagin;
			});
		}

		public CollectionResponseBase<TestRunItemResponseSingle> Get(TestHostRunItemHistoryGetRequest request)
		{
			return ExecuteRequest(request, rq =>
			{
				// Items are ordered by DateStarted, and, as with the configuration history, the
				// whole set is returned without paging.
				var orderByExpressions = _sortingParamsFactory.CreateSortingParams<TestRunItem>(item => item.DateStarted, false);
				var testRunItem = _testRunItemManager.GetCollection(x => x.HostId == rq.Id, orderByExpressions);
				var runPagin = _mapper.MapToResponse<TestRunItemResponseSingle, TestRunItem>(testRunItem, null, testRunItem.Count());
				if (runPagin?.Results != null)
				{
					foreach (var res in runPagin.Results)
					{
						_unicodeHelper.Decode(res);
					}
				}
				return runPagin;
			});
		}

		public TestSetActiveRunsCountResponse Get(TestSetActiveRunsCountGetRequest request)
		{
			return ExecuteRequest(request, rq =>
			{
				// A run is treated as unfinished while DateFinished still equals
				// DateTime.MinValue, and only the Id field is fetched.
				var testRuns = _testRunManager.GetCollection(x => x.TestSetId == request.Id && x.DateFinished == DateTime.MinValue, null, null,
					new FieldParam<TestRun> { Field = x => x.Id }).ToArray();

				var testRunsIds = testRuns.Select(x => x.Id).ToArray();

				// Only TestRunId and IsTokenized are fetched for the items, which is all the
				// grouping below needs.
				var isTokenizedQuery = _testRunItemManager.GetCollection(x => testRunsIds.Contains(x.TestRunId), null, null,
					new FieldParam<TestRunItem> { Field = x => x.TestRunId },
					new FieldParam<TestRunItem> { Field = x => x.IsTokenized });

				// A run counts as active only if every one of its items has IsTokenized false. For
				// example, a run whose items are [false, false] counts, while [false, true] does
				// not. Runs with no items form no group, so they are never counted.
				var activeRuns = isTokenizedQuery
					.GroupBy(x => x.TestRunId)
					.Where(x => x.All(tri => tri.IsTokenized == false))
					.Select(x => x.Key)
					.Distinct()
					.Count();

				return new TestSetActiveRunsCountResponse { ActiveRunsCount = activeRuns };
			});
		}
	}
}
