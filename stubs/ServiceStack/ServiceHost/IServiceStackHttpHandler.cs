// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceHost, written from the callers.
namespace ServiceStack.ServiceHost
{
	/// <summary>A handler that answers a request through the host's request/response abstractions.</summary>
	public interface IServiceStackHttpHandler
	{
		void ProcessRequest(IHttpRequest httpReq, IHttpResponse httpRes, string operationName);
	}
}
