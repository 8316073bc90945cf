// Stands in for ServiceStack v3's Razor format (ServiceStack.Razor.Managers, not served): plain stand-in
// that renders the view name and the model as HTML (no Razor engine is available here).
using System.IO;
using ServiceStack.ServiceHost;

namespace ServiceStack.Razor.Managers
{
	/// <summary>Finds the view for a request (by its operation name) and renders it for a model.</summary>
	public class RazorPageResolver
	{
		private readonly RazorFormat format;

		public RazorPageResolver(RazorFormat format)
		{
			this.format = format;
		}

		/// <summary>The rendered view: the page given, else the one named by the request's OperationName.</summary>
		public IRazorView ResolveAndExecuteRazorPage(IHttpRequest httpReq, IHttpResponse httpRes, object model, RazorPage razorPage = null)
		{
			var page = razorPage ?? format.GetPageByName(httpReq == null ? null : httpReq.OperationName);
			if (page == null)
				return null;
			return new RazorStandInView(page.Name, model);
		}
	}
}
