using System;
using System.IO;
using ServiceStack.Common.Web;
using ServiceStack.Configuration;
using ServiceStack.ServiceInterface.Testing;
using ServiceStack.ServiceHost;
using ServiceStack.Html;
using ServiceStack.VirtualPath;
using ServiceStack.WebHost.Endpoints;
using ServiceStack.WebHost.Endpoints.Support.Mocks;
using ServiceStack.Razor;
using ServiceStack.Razor.Managers;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business.Email;

namespace ZALNETIA.Core.Business.Email
{

    /// <summary>
    /// Provides the Razor pages generation.
    /// </summary>
    public class RazorPageGenerator : IRazorPageGenerator
    {
        private readonly IScopeSupportProvider _scopeSupportProvider;
        private RazorPageResolver _pageResolver;

        /// <summary>
        /// The app host used for the generation. When it is not set, a basic app host is configured.
        /// </summary>
        public static IAppHost GlobalAppHost { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RazorPageGenerator"/> class.
        /// </summary>
        /// <param name="scopeSupportProvider">The scope support provider which generates a scope for MEF private container.</param>
        public RazorPageGenerator(IScopeSupportProvider scopeSupportProvider)
        {
            _scopeSupportProvider = scopeSupportProvider;
        }

        /// <summary>
        /// Built once per instance on first use; the Razor format and resolver are reused for every
        /// later render.
        /// </summary>
        private RazorPageResolver PageResolver
        {
            get
            {
                if (_pageResolver == null)
                {
                    var razorFormat = new RazorFormat();

                    // Work out what ServiceStack AppHost to use 
                    var appHost = GlobalAppHost;

                    if (appHost == null)
                    {
                        // We have to spin up and Configure an IAppHost
                        var mefContainer = new Funq.Container();
                        mefContainer.Adapter = new OuterContainerAdapter(_scopeSupportProvider);
                        appHost = new BasicAppHost
                        {
                            Container = mefContainer,
                        };

                        // The host must be configured before its VirtualPathProvider is set and
                        // before RazorFormat registers with it.
                        EndpointHost.ConfigureHost(appHost, String.Empty, new ServiceStack.ServiceHost.ServiceManager(typeof(RazorPageGenerator).Assembly));

                        // Views are looked up from the folder holding this assembly, so templates
                        // must be deployed next to it.
                        appHost.VirtualPathProvider = new FileSystemVirtualPathProvider(
                            appHost, Path.GetDirectoryName(new Uri(typeof(RazorPageGenerator).Assembly.EscapedCodeBase).LocalPath));
                    }

                    razorFormat.VirtualPathProvider = appHost.VirtualPathProvider;
                    razorFormat.Register(appHost);
                    _pageResolver = razorFormat.CreatePageResolver();
                }
                return _pageResolver;
            }
        }

        /// <summary>
        /// Generates the Razor page with a model.
        /// </summary>
        /// <param name="viewPageName">The name of a view page.</param>
        /// <param name="model">The model for a view page.</param>
        /// <returns>The generated file as string.</returns>
        public string GenerateRazorPageForEntity(string viewPageName, object model)
        {
            // The mock request's OperationName is what selects the view, so viewPageName must
            // match a view name.
            var httpRes = new HttpResponseStreamWrapper(new MemoryStream());

            var httpReq = new HttpRequestMock
            {
                OperationName = viewPageName
            };

            IRazorView userPageResult = PageResolver.ResolveAndExecuteRazorPage(httpReq, httpRes, model, null);
            MemoryStream stream = new MemoryStream();
            userPageResult.WriteTo(new StreamWriter(stream));
            // Rewind the buffer before reading, or ReadToEnd returns an empty string.
            stream.Position = 0;
            return new StreamReader(stream).ReadToEnd();
        }
    }
}
