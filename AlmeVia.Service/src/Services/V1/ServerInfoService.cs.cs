/*
 * Returns system information from ISysInfoManager, mapped to ResponseServerInfo. It derives
 * straight from the ServiceStack Service class, so unlike the other services its Get runs without
 * ExecuteRequest or a request-security provider.
 */
using ServiceStack.ServiceInterface;
using AlmeVia.Service.Contracts;
using ZALNETIA.Common;
using ZALNETIA.Core.Contracts.Manager;
using AlmeVia.Service.Entity.ServerInfo;

namespace AlmeVia.Service.Services.V1
{
    public class ServerInfoService : ServiceStack.ServiceInterface.Service
    {
        private readonly ISysInfoManager _sysInfoManager;
        private readonly IDtoMapper _mapper;

        public ServerInfoService(ISysInfoManager sysInfoManager, IDtoMapper mapper)
        {
            _sysInfoManager = sysInfoManager.CheckNullDependency();
            _mapper = mapper.CheckNullDependency();
        }

        /// <summary>
        /// This function was added to satisfy the view onDev.
        /// </summary>
        public ResponseServerInfo Get(RequestServerInfo request)
        {
            // The SystemInfo result is mapped without further processing.
            var serverinfo= _sysInfoManager.Get();
            var response = _mapper.MapToResponse<ResponseServerInfo, SystemInfo>(serverinfo);
            return response;
        }
    }
}
