using System.Linq;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using AlmeVia.Service.Contracts;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Extensions;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.TestParams;
using AlmeVia.Service.Entity.TestParams.TestSet;


namespace AlmeVia.Service.Services.V2
{
    /// <summary>
    /// Reads and replaces the parameter definitions of one test set as a whole list.
    /// </summary>
    public class TestSetParamsService : SecureRequestServiceBase
    {
       
        private readonly ITestSetManager _testSetManager;
      
        private readonly IDtoMapper _mapper;

        public TestSetParamsService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, ITestSetManager testSetManager, IDtoMapper mapper)
            : base(securityByRequestProvider, requestContext, notificationSendContext)
        {
            _testSetManager = testSetManager;
            _mapper = mapper;                                    
        }

        public CollectionResponseBase<ResponseTestParams> Get(RequestTestSetParamsGet request)
        {
            return ExecuteRequest<RequestTestSetParamsGet, CollectionResponseBase<ResponseTestParams>>(request, r=> {
                var testSet = _testSetManager.Get(r.Id);
                // Passes null paging and the array length as the total, so the whole list comes
                // back as one page. A test set with no parameters has a null array here, and
                // an empty list is returned instead.
                return _mapper.MapToResponse<ResponseTestParams, ZALNETIA.Common.Domain.TestParams.TestParameterDefinition>(testSet.TestSetParams ?? new ZALNETIA.Common.Domain.TestParams.TestParameterDefinition[0], null, testSet.TestSetParams?.Length ?? 0);
            });
        }


        public CollectionResponseBase<ResponseTestParams> Put(RequestTestSetParamsPut request)
        {
            return ExecuteRequest<RequestTestSetParamsPut, CollectionResponseBase<ResponseTestParams>>(request, r => {
                var testSet = _testSetManager.Get(r.Id);

                // A null or empty list clears every parameter; a non-empty one replaces the whole
                // set, never merging with the existing entries.
                if (r.TestParamsDefinition != null && r.TestParamsDefinition.Any())
                {
                    var testParams = _mapper.MapFromRequest<ZALNETIA.Common.Domain.TestParams.TestParameterDefinition, TestParamsDefinitionDto>(r.TestParamsDefinition);
                    testSet.TestSetParams = testParams.ToArray();
                    // Ordering is applied after the new array is assigned, so the stored order
                    // comes from the position of each item in the request.
                    testSet.TestSetParams.SetOrder();
                }
                else
                {
                    testSet.TestSetParams = null;
                }

                

                var entity = _testSetManager.Update(testSet);

                // Reads from the entity returned by Update, not from the local copy. After the
                // parameters are cleared, TestSetParams may be null, and an empty list is then returned.
                return _mapper.MapToResponse<ResponseTestParams, ZALNETIA.Common.Domain.TestParams.TestParameterDefinition>(entity.TestSetParams ?? new ZALNETIA.Common.Domain.TestParams.TestParameterDefinition[0], null, entity.TestSetParams?.Length ?? 0);
            });
            
        }
    }
}
