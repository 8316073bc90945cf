/*
 * Serves read requests for test run items: it fetches one item by id or all items, maps the domain
 * objects to response objects, and runs the Unicode decode helper over each response before
 * returning it. Both handlers run inside ExecuteRequest from SecureRequestServiceBase, which
 * receives the request and the lambda that does the work. The manager, mapper and helper are held
 * in read-only fields, and the other collaborators go straight to the base constructor.
 */
using System;
using System.Web;
using ZALNETIA.Common;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Business;
using System.Linq;

using ZALNETIA.Common.Domain.TestParams;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using CommonServiceLocator;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ZALNETIA.Core.Contracts.Manager.BizLogic;

using ralbeRio.Service.Entity;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Common;
using ralbeRio.Service.Common.NoRequest;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.UI;
using ralbeRio.Service.Entity.UI.TestRunItem;
using ralbeRio.Service.Entity.UI.TestRunResult;
using ralbeRio.Service.Entity.UI.TestRun;
using ralbeRio.Service.Entity.UI.Config;


namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Keeps only the three collaborators its own handlers use. Security, request context,
    /// notifications and caching are handed to the base class.
    /// </summary>
    public class TestRunItemService : SecureRequestServiceBase
    {
        private readonly ITestRunItemManager _testRunItemManager;
        private readonly IDtoMapper _mapper;
        private readonly IUnicodeHelper _unicodeHelper;

        public TestRunItemService(ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            ITestRunItemManager testRunItemManager,
            IDtoMapper mapper,
            IUnicodeHelper unicodeHelper,
            IQacServiceCache qacServiceCache,
            ICachingContext cachingContext)
            : base(securityByRequestProvider,
            requestContext,
            notificationSendContext,
            qacServiceCache,
            cachingContext)
        {
            _testRunItemManager = testRunItemManager;
            _mapper = mapper;
            _unicodeHelper = unicodeHelper;
        }


        public TestRunItemResponseSingle Get(TestRunItemGetByIdRequest request)
        {
            // Loads the item by rq.Id and maps it, then decodes the mapped response. The decode
            // therefore acts on the response object, not on the stored entity.
            return this.ExecuteRequest(request, (rq) => {
                var testRunItem = _testRunItemManager.Get(rq.Id);
                var response = _mapper.MapToResponse<TestRunItemResponseSingle, TestRunItem>(testRunItem);
                _unicodeHelper.Decode(response);

                return response;
            });
        }

        public CollectionResponseBase<TestRunItemResponseSingle> Get(TestRunItemGetAllRequest request)
        {
            return this.ExecuteRequest(request, (r) => {
                // GetCollection is called with a null filter. ToList materialises the result once,
                // so the mapping and the Count passed below describe the same items.
                var testRunItems = _testRunItemManager.GetCollection(null).ToList();
                
                // The third argument is the number of items loaded. No paging is applied here, so
                // it equals the size of the result set.
                CollectionResponseBase<TestRunItemResponseSingle> response = _mapper.MapToResponse<TestRunItemResponseSingle, TestRunItem>(testRunItems, null, testRunItems.Count);
                // Each item in Results is decoded in turn. The loop is skipped when the mapper
                // returns null or a response with no Results.
                if (response?.Results != null)
                {
                    foreach(TestRunItemResponseSingle item in response.Results)
                    {
                        _unicodeHelper.Decode(item);
                    }
                }

                return response;

            });
        }
    }

}
