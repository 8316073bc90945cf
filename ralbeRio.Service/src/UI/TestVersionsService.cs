/*
 * Serves HTTP requests for the versions of a test: listing every version of one test, deleting a
 * version, creating a new version from a test, and fetching one version either as JSON or as an
 * HTML print page. Each handler body runs as a delegate passed to the base class's ExecuteRequest.
 * The single-version fetch writes its results into locals inside that delegate and reads them
 * after it returns. The request's View item then decides which output it produces.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ralbeRio.Service.Contracts;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.Common.Web;
using ServiceStack.ServiceInterface;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.TestVersions;
using ZALNETIA.Common.PrintPageModels;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// This ServiceStack attribute lets the client choose a view, which is how a View entry can
    /// reach Request.Items for the single-version fetch below.
    /// </summary>
    [ClientCanSwapTemplates]
    public class TestVersionsService : SecureRequestServiceBase
    {
        private readonly ITestVersionManager _testVersionManager;
        private readonly ITestManager _testManager;

        private readonly IDtoMapper _mapper;
        private readonly IUnicodeHelper _unicodeHelper;
        /// <summary>
        /// Supplies the UserId recorded when a new version is created.
        /// </summary>
        private readonly ZALNETIA.Common.Contracts.ILorbevelRequestContext _requestContext;

        /// <summary>
        /// Five of these dependencies go only to the base class; the rest are kept for the
        /// handlers.
        /// </summary>
        public TestVersionsService(ISecurityByRequestProvider securityByRequestProvider, ZALNETIA.Common.Contracts.ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, ITestVersionManager testVersionManager, IUnicodeHelper unicodeHelper, IDtoMapper mapper, ITestManager testManager, IQacServiceCache qacServiceCache, ICachingContext cachingContext)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _testVersionManager = testVersionManager;
            _mapper = mapper;
            _unicodeHelper = unicodeHelper;
            _testManager = testManager;
            _requestContext = requestContext;
        }

        public CollectionResponseBase<TestVersionsResponseSingle> Get(TestVersionsGetAllByTestIdRequest request)
        {
            return ExecuteRequest(request, delegate (TestVersionsGetAllByTestIdRequest r)
            {
                // Only the versions of the test in the path are listed.
                var details = _testVersionManager.GetCollection(x => x.TestId == r.Id).ToList();

                // The total passed is the number of versions fetched, so the count matches the
                // whole list.
                var results = _mapper.MapToResponse<TestVersionsResponseSingle, TestVersion>(details, null, details.Count);

                if (results.Results != null)
                {
                    //The current version with the max number cannot be deleted
                    var maxVersion = results.Results.FirstOrDefault(x => x.IsCurrentVersion);
                    // Stays null when no mapped version is flagged current, for example with an
                    // empty list, and then every item keeps its mapped AllowDelete.
                    if (maxVersion != null)
                    {
                        maxVersion.AllowDelete = false;
                    }

                    foreach (var item in results.Results)
                    {
                        // The return value is not used, so each response item is changed by the
                        // call itself before the collection is returned.
                        _unicodeHelper.Decode(item);
                    }
                }

                return results;
            });
        }

        public void Delete(TestVersionsDeleteRequest request)
        {
            ExecuteRequest(request, delegate (TestVersionsDeleteRequest r)
            {
                // Only VersionId is read from the request.
                _testVersionManager.Remove(r.VersionId);
            });
        }

        public void Post(NewTestVersionPostRequest request)
        {
			ExecuteRequest(request, delegate(NewTestVersionPostRequest r)
			{
				// The test manager builds the version from the test Id and records the current
				// user.
				_testManager.AddNewVersion(r.Id, _requestContext.UserId);
			});
        }

        public object Get(TestVersionsGetByIdRequest request)
        {
            // Both are captured by the delegate and only read after ExecuteRequest returns.
            TestVersion testVersion = null;
            Test test = null;
            ExecuteRequest(request, delegate (TestVersionsGetByIdRequest r)
            {
                // With a View item, the live test is loaded. A stored version is mapped onto a
                // Test only when the version asked for differs from the test's current one.
                if (base.Request.Items.ContainsKey("View"))
                {                    
                    test = _testManager.Get(r.Id);
                    // Throws when the test is not found, because test is dereferenced without a
                    // check.
                    testVersion = _testVersionManager.Get(r.VersionId);
                    // With the test at version 3, a request for version 3 keeps the live test,
                    // while a request for version 2 maps that stored version onto a Test.
                    if (test.Version != testVersion.Version)
                    {
                        test = _mapper.Map<TestVersion, Test>(testVersion);
                    }
                }
                else
                {
                    // Without View, only the stored version is loaded and test stays null.
                    testVersion = _testVersionManager.Get(r.VersionId);
                }
            });

            if (base.Request.Items.ContainsKey("View"))
            {
                var isPrint = base.Request.Items["View"];
                // Compared case-insensitively. Any other View value falls through to the JSON
                // path.
                if (isPrint != null && isPrint.ToString().ToLower() == "print")
                {
                    var printPageModel = new EntityPrintPageModelBase();
                    // The page shows the Test, either live or mapped from the version, not the
                    // TestVersion itself.
                    printPageModel.Entity = test;

                    // The model is rendered through the PrinterPage view as UTF-8 HTML instead of
                    // being serialized.
                    return new ServiceStack.Common.Web.HttpResult(printPageModel)
                    {
                        View = "PrinterPage",
                        ContentType = "text/html; charset=utf-8",
                    };
                }
            }

            // Reached without View or with a non-print View; testVersion was loaded in both
            // delegate branches.
            TestVersionsResponseSingle result = _mapper.MapToResponse<TestVersionsResponseSingle, TestVersion>(testVersion);
            _unicodeHelper.Decode(result);

            return result;
        }
    }
}
