using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Contracts
{
    /// <summary>
    /// Sets up the request context (project, user privileges, entity code) of an incoming request before
    /// its service runs; implemented by ralbeRio.Service.ApiSecurityProvider.
    /// </summary>
    public interface ISecurityByRequestProvider
    {
        void SetupSecurity<TRequest>(TRequest request, IHttpRequest httpRequest) where TRequest : class, IRequestDto;

        void PrepareContext(int projectId);

        void SetUserPrivs(int projectId);
    }
}
