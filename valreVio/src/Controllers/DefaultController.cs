/*
 * Serves the root URL as an HTML page showing how many sockets are subscribed per project, taken
 * from whichever broadcast transport is active.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;
using valreVio.Broadcast;

namespace valreVio.Controllers
{
    public class DefaultController: ApiController
    {
       
        [HttpGet]
        [Route("")]
        public HttpResponseMessage Get()
        {
            var resp = new HttpResponseMessage();

            resp.Content = new StringContent(BroadcastCenter.SocketsReport());
            resp.Content.Headers.ContentType = new MediaTypeHeaderValue("text/html");
            return  resp;
        }
    }
}
