using ServiceStack.ServiceHost;
using ServiceStack.WebHost.Endpoints;

namespace evsaRio.Contracts
{
    /// <summary>
    /// Web-server(which implemented on the base of ServiceStack fraemws)
    /// to notify the connector about item changes
    /// </summary>
    public interface IWebHookHost : IAppHost, IResolver
    {
        /// <summary>
        /// Call Init before Start.
        /// </summary>
        void Init();
        /// <summary>
        /// Starts listening on the given base URL.
        /// </summary>
        void Start(string urlBase);
        void Stop();
        /// <summary>
        /// Set paths before Init so the host picks them up.
        /// </summary>
        void SetServiceStackHandlerFactoryPath(string serviceStackHandlerFactoryPath);
        void SetMetadataRedirectPath(string metadataRedirectPath);
    }
}
