using System;
using ServiceStack.WebHost.Endpoints;

namespace AlmeVia.Api.Swagger
{
    /// <summary>
    /// Adds the Swagger 1.x description of the host's routes: the resource listing at "/resources"
    /// and one api declaration per first path segment at "/resource/{Name}".
    /// </summary>
    public class SwaggerFeature : IPlugin
    {
        /// <summary>
        /// Only request types whose name matches this pattern are listed; null lists every type.
        /// </summary>
        public string ResourceFilterPattern { get; set; }

        public bool UseCamelCaseModelPropertyNames { get; set; }

        public bool UseLowercaseUnderscoreModelPropertyNames { get; set; }

        /// <summary>
        /// When false, a request DTO of a verb other than GET is offered as one "body" parameter
        /// unless one of its members is already marked as the body.
        /// </summary>
        public bool DisableAutoDtoInBodyParam { get; set; }

        public void Register(IAppHost appHost)
        {
            if (ResourceFilterPattern != null)
            {
                SwaggerResourcesService.ResourceFilterPattern = ResourceFilterPattern;
            }

            SwaggerApiService.UseCamelCaseModelPropertyNames = UseCamelCaseModelPropertyNames;
            SwaggerApiService.UseLowercaseUnderscoreModelPropertyNames = UseLowercaseUnderscoreModelPropertyNames;
            SwaggerApiService.DisableAutoDtoInBodyParam = DisableAutoDtoInBodyParam;

            appHost.RegisterService(typeof(SwaggerResourcesService), new[] { "/resources" });
            appHost.RegisterService(typeof(SwaggerApiService), new[] { SwaggerResourcesService.RESOURCE_PATH + "/{Name*}" });
        }
    }
}
