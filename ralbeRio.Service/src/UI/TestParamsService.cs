/*
 * Reads and replaces the parameter definitions stored on a test. Both handlers load the test
 * through the test manager by the request Id. Get maps the TestParams array into a response
 * collection. Put replaces the array from the request, applies SetOrder, saves through Update and
 * maps what comes back. With no parameters, each returns an empty collection whose result-set
 * counts are all zero, without calling the mapper.
 */
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.TestParams;
using ralbeRio.Service.Entity.UI.TestParams.Test;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.TestParams;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Caching;
using System.Linq;

namespace ralbeRio.Service.UI
{
    public class TestParamsService : SecureRequestServiceBase
    {
        private readonly ITestManager _testManager;
        private readonly IDtoMapper _mapper;

        public TestParamsService(
            ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IQacServiceCache qacServiceCache,
            ICachingContext cachingContext,
            ITestManager testManager,
            IDtoMapper mapper)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _testManager = testManager;
            _mapper = mapper;
        }

        public TestParamsResponseCollection Get(TestParamsGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var model = _testManager.Get(r.Id);
                // Null and empty arrays are handled alike; for example, a test with zero
                // parameters gives Count 0, Total 0 and an empty Results list.
                if (model.TestParams == null || !model.TestParams.Any())
                {
                    return new TestParamsResponseCollection
                    {
                        Metadata = new CollectionResponseMetadata
                        {
                            ResultSet = new ResultSetMetadata { Count = 0, Limit = 0, Offset = 0, Total = 0 }
                        },
                        Results = new System.Collections.Generic.List<TestParamsResponse>()
                    };
                }
                // No paging is passed, and the total is the array length. For example, 3 stored
                // parameters give Total 3.
                var entities = _mapper.MapToResponse<TestParamsResponse, TestParameterDefinition>(model.TestParams, null, model.TestParams.Length);
                return new TestParamsResponseCollection { Metadata = entities.Metadata, Results = entities.Results.ToList() };
            });
        }

        public TestParamsResponseCollection Put(TestParamsPutRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var model = _testManager.Get(r.Id);
                // A missing or empty list in the request clears the parameters to null, not to an
                // empty array.
                if (r.TestParams == null || !r.TestParams.Any())
                {
                    model.TestParams = null;
                }
                else
                {
                    var entities = _mapper.MapFromRequest<TestParameterDefinition, TestParamsDto>(r.TestParams);
                    model.TestParams = entities.ToArray();
                    // SetOrder runs on the new array after the mapped list becomes an array and
                    // before Update saves it.
                    model.TestParams.SetOrder();
                }
                var updatedModel = _testManager.Update(model);
                // The check uses what Update returned, so the response reflects the saved model
                // rather than the request.
                if (updatedModel.TestParams == null)
                {
                    return new TestParamsResponseCollection
                    {
                        Metadata = new CollectionResponseMetadata
                        {
                            ResultSet = new ResultSetMetadata { Count = 0, Limit = 0, Offset = 0, Total = 0 }
                        },
                        Results = new System.Collections.Generic.List<TestParamsResponse>()
                    };
                }
                var result = _mapper.MapToResponse<TestParamsResponse, TestParameterDefinition>(updatedModel.TestParams, null, updatedModel.TestParams.Length);
                return new TestParamsResponseCollection { Metadata = result.Metadata, Results = result.Results.ToList() };
            });
        }
    }
}
