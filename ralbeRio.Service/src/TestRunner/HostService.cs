/*
 * Lists the active test hosts of the caller's department, sorted by host name, for users allowed
 * to read test hosts.
 */
using System.Linq;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.TestRunner.Hosts;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.ServiceInterface;

namespace ralbeRio.Service.TestRunner
{
	/// <summary>
	/// Service to get hosts
	/// </summary>
	public class HostService : SecureRequestServiceBase
	{
		private readonly IDtoMapper _mapper;
		private readonly ITestHostManager _testHostManager;
		private readonly ILorbevelRequestContext _requestContext;
		private readonly ISecurityProvider _securityProvider;


		public HostService(ISecurityByRequestProvider securityByRequestProvider, IDtoMapper mapper, ITestHostManager testHostManager, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IQacServiceCache qacServiceCache, ICachingContext cachingContext, ISecurityProvider securityProvider) : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
		{
			_mapper = mapper;
			_testHostManager = testHostManager;
			_requestContext = requestContext;
			_securityProvider = securityProvider;
		}

		/// <summary>
		/// Get this instance.
		/// </summary>
		/// <param name="request">The <see cref="HostGetRequest"/>.</param>
		public CollectionResponseBase<HostResponse> Get(HostGetRequest request) =>
			ExecuteRequest(request, r =>
			{
				// A caller without read access gets a bare collection response. The Results are
				// not filled in and no error is raised, so the runner simply shows no hosts.
				if (!_securityProvider.HasAccess<TestHost>(AccessType.Read))
				{
					return new CollectionResponseBase<HostResponse>();
				}

				var deptId = _requestContext.DeptId;
				// The department comes from the request context, not the request, so callers only
				// see their own department's hosts. Inactive hosts are filtered out.
				var testHosts = _testHostManager.GetCollection(x => x.DeptId == deptId && x.IsActive).OrderBy(x => x.HostName).ToList();
				return _mapper.MapToResponse<HostResponse, TestHost>(testHosts, null, testHosts.Count);
			});
	}
}
