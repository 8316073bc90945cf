/*
 * Renders a Razor page, chosen either by instance or by name, as an HTML error response with
 * status 500, or replies 404 when the page cannot be found. The model is taken from the Model
 * property, then from the request item "Model", and finally by deserializing the request.
 * CreateRequest and GetResponse return null, so ProcessRequest does all the work.
 */
using ServiceStack;
using ServiceStack.Common.Web;
using ServiceStack.Html;
using ServiceStack.ServiceHost;
using ServiceStack.Razor;
using ServiceStack.Razor.Managers;
using ServiceStack.Text;
using ServiceStack.WebHost.Endpoints.Extensions;
using ServiceStack.WebHost.Endpoints.Support;

namespace ralbeRio.Host
{
    public class RazorErrorHandler:EndpointHandlerBase
    {
        public RazorFormat RazorFormat { get; set; }

        public RazorPage RazorPage { get; set; }

        public object Model { get; set; }

        public string PageName { get; set; }

        public RazorErrorHandler(string pageName)
        {
            PageName = pageName;
        }

        public override void ProcessRequest(IHttpRequest httpReq, IHttpResponse httpRes, string operationName)
        {
            httpRes.ContentType = ContentType.Html;

            // Without an injected RazorFormat, the shared instance is used and stored in the
            // property for later requests.
            if (RazorFormat == null)
            {
                RazorFormat = RazorFormat.Instance;
            }

            // An explicitly assigned RazorPage takes priority over looking up the page by
            // PageName.
            var pageResult = RazorPage ?? RazorFormat.GetPageByName(PageName);

            if (pageResult == null)
            {
                httpRes.StatusCode = 404;
                httpRes.EndHttpHandlerRequest();
                return;
            }
            httpRes.StatusCode = 500;
            var model = Model;
            if (model == null) httpReq.Items.TryGetValue("Model", out model);
            if (model == null)
            {
                // The model type is read only from the RazorPage property, so a page that was
                // found by name leaves the model null at this step.
                var modelType = RazorPage?.ModelType;
                // Requests of type DynamicRequestObject, or pages with no model type, get no
                // deserialized model.
                model = modelType == null || modelType == typeof(DynamicRequestObject)
                    ? null
                    : DeserializeHttpRequest(modelType, httpReq, httpReq.ContentType);
            }
            RazorFormat.ProcessRazorPage(httpReq, pageResult, model, httpRes);
        }

        public override object CreateRequest(IHttpRequest request, string operationName)
        {
            return null;
        }

        public override object GetResponse(IHttpRequest httpReq, IHttpResponse httpRes, object request)
        {
            return null;
        }
    }
}
