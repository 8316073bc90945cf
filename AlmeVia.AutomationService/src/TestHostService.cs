/*
 * Serves Get, Post and Patch calls for test hosts. Each public method takes a versioned request
 * and hands it to a private handler typed on the shared base request. That handler runs inside the
 * inherited ExecuteRequest, where the host manager loads or stores a TestHost and the DTO mapper
 * converts between request, entity and response. Post and Patch write to the shared request
 * context before the manager runs, so the context is filled in before Add or Update is called.
 * ErrorMessages holds the message templates, and string.Format fills in their placeholders.
 */
using System.Linq;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ServiceStack;
using AlmeVia.AutomationService.DTO.Common.TestHost;
using AlmeVia.AutomationService.DTO.V2.TestHost;
using AlmeVia.Service.Contracts;
using AlmeVia.Service.Entity.Common;

namespace AlmeVia.AutomationService
{
    public class TestHostService : AutomationServiceBase
    {
        #region fields
        private readonly ITestHostManager _testHostManager;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IDtoMapper _mapper;
        #endregion

        #region constructor
        public TestHostService(IDtoMapper mapper, IAutomationSecurityByRequestProvider securityByRequestProvider,
            ITestHostManager testHostManager, ILorbevelRequestContext requestContext)
            : base(securityByRequestProvider, requestContext)
        {
            _testHostManager = testHostManager;
            _requestContext = requestContext;
            _mapper = mapper.CheckNullDependency();
        }
        #endregion

        public ResponseSingleHost Get(RequestHostByIdV2 request)
        {
            return GetSingleHostFromIdBase(request);
        }

        /// <summary>
        /// Typed on RequestHostByIdBase so that any versioned by-id request can reuse the same
        /// lookup and mapping.
        /// </summary>
        private ResponseSingleHost GetSingleHostFromIdBase(RequestHostByIdBase request)
        {
            return ExecuteRequest(request, r =>
            {
                var hostId = r.HostId;
                var host = _testHostManager.Get(hostId);

                return _mapper.MapToResponse<ResponseSingleHost, TestHost>(host);
            });
        }

        public ResponseSingleHost Get(RequestHostByNameV2 request)
        {
            return GetSingleHostFromNameBase(request);
        }

        /// <summary>
        /// The name is read from the outer request before ExecuteRequest, so the lambda uses the
        /// captured nameOfHost rather than r.Name.
        /// </summary>
        private ResponseSingleHost GetSingleHostFromNameBase(RequestHostByNameBase request)
        {
            var nameOfHost = request.Name;

            return ExecuteRequest(request, r =>
            {
                // Host names must match exactly. If several hosts share a name, the first one
                // GetCollection returns is used.
                var host = _testHostManager.GetCollection(q => q.HostName == nameOfHost).FirstOrDefault();

                // No match produces a NotFoundException with the name filled in: a name of build01
                // gives "No host with the name 'build01' was found."
                if (host == null)
                    throw new NotFoundException(string.Format(ErrorMessages.HostWithNameNotFound, nameOfHost));

                return _mapper.MapToResponse<ResponseSingleHost, TestHost>(host);
            });
        }

        public ResponseSingleHost Post(RequestHostPostV2 request)
        {
            return PostBase(request);
        }

        private ResponseSingleHost PostBase(RequestHostPostBase request)
        {
            return ExecuteRequest(request, r =>
            {
                // The entity code is set on the shared context before mapping and Add, so it is
                // already in place while the host is added.
                _requestContext.EntityCode = EntityCode.TestHost;
                var host = _mapper.MapFromRequest<TestHost, RequestHostPostBase>(r);
                var resultHost = _testHostManager.Add(host);
                return _mapper.MapToResponse<ResponseSingleHost, TestHost>(resultHost);
            });
        }

        public ResponseSingleHost Patch(RequestHostPatchV2 request)
        {
            return PatchBase(request);
        }

        private ResponseSingleHost PatchBase(RequestHostPatchBase request)
        {
            return ExecuteRequest(request, r =>
            {
                // The existing host is loaded first because two later steps need it: its Id
                // becomes the context's FKId, and it is passed to the mapper with the request. The
                // lookup reads request.HostId, which is the same object as r.
                var hostResult = _testHostManager.Get(request.HostId);
                _requestContext.EntityCode = EntityCode.TestHost;
                _requestContext.FKId = hostResult.Id;
                var host = _mapper.MapFromRequest<TestHost, RequestHostPatchBase>(r, hostResult);
                var updatedHost = _testHostManager.Update(host);
                return _mapper.MapToResponse<ResponseSingleHost, TestHost>(updatedHost);
            });
        }
    }

    /// <summary>
    /// Templates with {0} or {1} placeholders need string.Format arguments. The others are complete
    /// messages.
    /// </summary>
    internal static class ErrorMessages
    {
        internal const string NoAccessToAction = "You have no permissions to perform this action.";
        internal const string HostWithIdNotFound = "No host with the ID {0} was found.";
        internal const string NoAccessToDepartment = "You have no access to this Department.";
        internal const string NoAccessToEntity = "You have no permissions to access this entity type.";
        internal const string DeptIdWasMissing = "DeptId is required, but it is missing. Please, try again.";
        internal const string NotAuthenticatedRequest = "The request is not authenticated.";
        internal const string HostWithNameNotFound = "No host with the name '{0}' was found.";
        internal const string RunWithIdNotFound = "No test run with the ID {0} was found.";
        internal const string RunItemNotFound = "The test run item was not found.";
        /// <summary>
        /// Takes two arguments in order: the rejected extension, then the allowed extensions.
        /// </summary>
        internal const string FileExtension = "Invalid file extension: '{0}'. Allowed extensions: '{1}'.";
    }
}
