/*
 * Exposes reading and replacing of a stored test's parameter definitions. Both handlers run inside
 * ExecuteRequest, load the test by the request Id through the test manager, and map its
 * definitions to a collection response whose count is the array length. Put either clears the
 * definitions or maps, orders and saves new ones, then responds from the updated test.
 */
using ServiceStack;

using AlmeVia.Service.Contracts;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.TestParams;
using AlmeVia.Service.Entity.TestParams.Test;

using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.TestParams;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;

using System.Linq;
using System.Runtime.ExceptionServices;
using ZALNETIA.Common.Extensions;

namespace AlmeVia.Service.Services.V2 {
	public class TestParamsService : SecureRequestServiceBase
	{
		private readonly ITestManager _testManager;
		private readonly IDtoMapper _mapper;


		public TestParamsService(ISecurityByRequestProvider securityByRequestProvider, 
			ILorbevelRequestContext requestContext,
			INotificationSendContext notificationSendContext,
			ITestManager testManager,
			IDtoMapper mapper) :
			base(securityByRequestProvider, requestContext, notificationSendContext)
		{
			_testManager = testManager;
			_mapper = mapper;
		}

		public CollectionResponseBase<ResponseTestParams> Get(RequestTestParamsGet request)
		{
			return ExecuteRequest(request,
				r =>
				{
					var test = _testManager.Get(r.Id);
					
					// A null parameter array is sent as an empty collection with count zero, so
					// callers never receive null.
					return _mapper.MapToResponse<ResponseTestParams, TestParameterDefinition>(test.TestParams ?? new TestParameterDefinition[0], null, test.TestParams?.Length ?? 0);
				});
		}

		public CollectionResponseBase<ResponseTestParams> Put(RequestTestParamsPut request)
		{
			return ExecuteRequest(request,
				r =>
				{
					var test = _testManager.Get(r.Id);

					// A null or empty incoming list clears the parameters to null rather than
					// storing an empty array.
					if (r.TestParamsDefinition == null || !r.TestParamsDefinition.Any())
						test.TestParams = null;
					else
					{
						var testParams = _mapper.MapFromRequest<TestParameterDefinition, TestParamsDefinitionDto>(r.TestParamsDefinition);
						test.TestParams = testParams.ToArray();
						// SetOrder is applied to the stored array before Update, so the saved
						// definitions carry it.
						test.TestParams.SetOrder();
					}

					var updatedTest = _testManager.Update(test);

					// Builds the response from the test returned by Update rather than from the
					// locally edited copy.
					return _mapper.MapToResponse<ResponseTestParams, TestParameterDefinition>(updatedTest.TestParams ?? new TestParameterDefinition[0], null, updatedTest.TestParams?.Length ?? 0);
				});
		}
	}
}
