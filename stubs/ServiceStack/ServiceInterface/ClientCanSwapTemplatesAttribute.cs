// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceInterface, written from the callers.
using ServiceStack.ServiceHost;

namespace ServiceStack.ServiceInterface
{
	/// <summary>
	/// Lets the client pick the view and the template of an HTML answer: the X-View / X-Template headers
	/// (else the View / Template query or form parameters) are put into the request's Items, where the
	/// HTML format looks up the view when the service names none.
	/// </summary>
	public class ClientCanSwapTemplatesAttribute : RequestFilterAttribute
	{
		public ClientCanSwapTemplatesAttribute()
			: base(ApplyTo.All)
		{
		}

		public override void Execute(IHttpRequest req, IHttpResponse res, object requestDto)
		{
			req.Items["View"] = GetParam(req, "View");
			req.Items["Template"] = GetParam(req, "Template");
		}

		private static string GetParam(IHttpRequest req, string name)
		{
			return req.Headers["X-" + name] ?? req.QueryString[name] ?? req.FormData[name];
		}
	}
}
