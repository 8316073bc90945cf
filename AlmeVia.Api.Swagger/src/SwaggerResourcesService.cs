/*
 * Serves the Swagger 1.1 resource listing. Get collects each distinct request type from the
 * service controller's route map and drops those the optional name filter rejects, along with the
 * two listing DTOs. CreateRestPaths then turns each remaining type's routes into one
 * "/resource/{segment}" entry per first path segment. The listing is relative to the base path
 * SwaggerPaths.GetBasePath derives from the current request, and each entry's description comes
 * from SwaggerPaths.GetDescription.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using ServiceStack.ServiceHost;
using ServiceStack.ServiceInterface;
using ServiceStack.WebHost.Endpoints;

namespace AlmeVia.Api.Swagger
{
    [DataContract]
    public class Resources
    {
        [DataMember(Name = "apiKey")]
        public string ApiKey { get; set; }
    }

    [DataContract]
    public class ResourcesResponse
    {
        [DataMember(Name = "swaggerVersion")]
        public string SwaggerVersion { get; set; }

        [DataMember(Name = "apiVersion")]
        public string ApiVersion { get; set; }

        [DataMember(Name = "basePath")]
        public string BasePath { get; set; }

        [DataMember(Name = "apis")]
        public List<RestService> Apis { get; set; }
    }

    [DataContract]
    public class RestService
    {
        [DataMember(Name = "path")]
        public string Path { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }
    }

    /// <summary>
    /// Lists one resource per first path segment of the registered routes ("/ui/projects" and
    /// "/ui/persons" both fall under "/resource/ui").
    /// </summary>
    public class SwaggerResourcesService : Service
    {
        /// <summary>
        /// Prefix of every listed resource path, e.g. "/resource/ui".
        /// </summary>
        internal const string RESOURCE_PATH = "/resource";

        /// <summary>
        /// Matches a slash followed by everything up to the next slash or brace, so the first match
        /// in "/ui/projects/{Id}" is "/ui" and in "/{Id}" is just "/".
        /// </summary>
        private static readonly Regex resourcePathCleanerRegex = new Regex(@"/[^\/\{]*", RegexOptions.Compiled);

        /// <summary>
        /// Static, so it is shared by all requests; null means every request type is listed.
        /// </summary>
        internal static Regex resourceFilterRegex;

        internal static string ResourceFilterPattern
        {
            // Setting null clears the filter; any other value is compiled as a pattern that is
            // tested against request type names.
            set { resourceFilterRegex = value == null ? null : new Regex(value, RegexOptions.Compiled); }
        }

        public object Get(Resources request)
        {
            var result = new ResourcesResponse
            {
                SwaggerVersion = "1.1",
                ApiVersion = EndpointHost.Config.ApiVersion,
                BasePath = SwaggerPaths.GetBasePath(Request),
                Apis = new List<RestService>()
            };

            var map = EndpointHost.ServiceManager.ServiceController.RestPathMap;
            // A request type bound to several routes is visited once here; CreateRestPaths then
            // collects all of its routes.
            var operationTypes = map.Values.SelectMany(x => x).Select(x => x.RequestType).Distinct().ToList();

            foreach (var operationType in operationTypes)
            {
                // IsMatch finds the pattern anywhere in the type name unless the pattern is
                // anchored.
                if (resourceFilterRegex != null && !resourceFilterRegex.IsMatch(operationType.Name))
                {
                    continue;
                }

                // The listing and declaration DTOs are left out so the documentation does not list
                // its own endpoints.
                if (operationType == typeof(Resources) || operationType == typeof(ResourceRequest))
                {
                    continue;
                }

                CreateRestPaths(result.Apis, operationType);
            }

            // Sorted by path because types are visited in route-map order.
            result.Apis = result.Apis.OrderBy(a => a.Path).ToList();
            return result;
        }

        /// <summary>
        /// The first request type that brings a segment gives the resource its description.
        /// </summary>
        protected void CreateRestPaths(List<RestService> apis, Type operationType)
        {
            var map = EndpointHost.ServiceManager.ServiceController.RestPathMap;
            var paths = new List<string>();
            foreach (var key in map.Keys)
            {
                // Each route contributes only its first segment as matched by
                // resourcePathCleanerRegex.
                paths.AddRange(map[key].Where(x => x.RequestType == operationType).Select(t => resourcePathCleanerRegex.Match(t.Path).Value));
            }

            if (paths.Count == 0)
            {
                return;
            }

            // Splitting "/ui" gives "" and "ui"; the second piece is the segment name, and results
            // too short to hold one are dropped.
            var basePaths = paths.Select(t => string.IsNullOrEmpty(t) ? null : t.Split('/'))
                .Where(t => t != null && t.Length > 1)
                .Select(t => t[1]);

            foreach (var bp in basePaths)
            {
                // An empty segment, as from a route "/{Id}", ends the loop for this type, so later
                // routes of the type add nothing.
                if (string.IsNullOrEmpty(bp))
                {
                    return;
                }

                // Checked against every entry so far, so a segment shared by several request types
                // is listed once.
                if (apis.All(a => a.Path != string.Concat(RESOURCE_PATH, "/" + bp)))
                {
                    apis.Add(new RestService
                    {
                        Path = string.Concat(RESOURCE_PATH, "/" + bp),
                        Description = SwaggerPaths.GetDescription(operationType)
                    });
                }
            }
        }
    }

    internal static class SwaggerPaths
    {
        /// <summary>
        /// The root the listed paths are relative to: the request's URL without its query and
        /// without the part the host routed ("http://host/api/resources" gives "http://host/api").
        /// </summary>
        internal static string GetBasePath(IHttpRequest httpReq)
        {
            if (httpReq == null)
            {
                return null;
            }

            var url = httpReq.AbsoluteUri ?? string.Empty;
            // The query is cut first, since the URL would otherwise not end with PathInfo.
            var queryIndex = url.IndexOf('?');
            if (queryIndex >= 0)
            {
                url = url.Substring(0, queryIndex);
            }

            var pathInfo = httpReq.PathInfo;
            // When the URL does not end with PathInfo, only a trailing slash is removed; a null
            // AbsoluteUri yields an empty string.
            if (!string.IsNullOrEmpty(pathInfo) && url.EndsWith(pathInfo, StringComparison.OrdinalIgnoreCase))
            {
                url = url.Substring(0, url.Length - pathInfo.Length);
            }

            return url.TrimEnd('/');
        }

        /// <summary>
        /// The [Api] description of a type, else its [Description]; null when it has neither.
        /// </summary>
        internal static string GetDescription(Type type)
        {
            // [Api] attributes without a description are passed over.
            var api = type.GetCustomAttributes(typeof(ApiAttribute), true).OfType<ApiAttribute>().FirstOrDefault(x => x.Description != null);
            if (api != null)
            {
                return api.Description;
            }

            var description = type.GetCustomAttributes(typeof(DescriptionAttribute), true).OfType<DescriptionAttribute>().FirstOrDefault();
            return description != null ? description.Description : null;
        }
    }
}
