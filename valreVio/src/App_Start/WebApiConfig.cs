using System.Web.Http;

namespace valreVio
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // The controllers declare their routes with [Route] ("" and "itemChanged").
            config.MapHttpAttributeRoutes();
        }
    }
}
