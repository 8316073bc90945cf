/*
 * Sets up and holds the SimpleInjector container that Default.aspx reaches through the static
 * GetInstance. The container is built in Application_Start with web-request scoping, filled by two
 * bootstrappers and verified. Requests whose path contains default.aspx must carry an appCode
 * query key, which is stored in the settings provider before the page runs.
 */
using System;
using System.Web;
using Bootstrapper;
using ZALNETIA.Common.Contracts;
using SimpleInjector;
using SimpleInjector.Integration.Web;
using System.Linq;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Web;

namespace ReportEngine
{
    public class Global : HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            if (_container == null)
            {
                _container = new Container();
                // The web-request lifestyle gives scoped services one instance per HTTP request.
                // This lets the page's request context and settings provider share state within
                // one request.
                _container.Options.DefaultScopedLifestyle = new WebRequestLifestyle();
                Bootstrapper.Bootstrapper.Init(_container);
                ReportEngineBootstrapper.Init(_container);
                // so that app remembers it doesnt need to initialize again
            }

            _container.Verify();
            ASPxWebDocumentViewer.StaticInitialize();
        }
    

        protected void Session_Start(object sender, EventArgs e)
        {

       }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            // The path check is a lower-cased substring test. Any other path passes through with
            // no appCode check.
            if (!Request.Path.ToLower().Contains("default.aspx"))
                return;

            var collection = Request.QueryString;


            // The key is matched in any letter case.
            if (collection.Keys.OfType<string>().Any(s => s.ToLower() == "appcode"))
            {
                var settingsProvider = _container.GetInstance<IGlobalSettingsProvider>();
                settingsProvider.AppCode = collection["appCode"];
                return;
            }

            Response.Write("No appCode");
            // Ending the response here stops the page from running, so the client sees only "No
            // appCode".
            Response.End();
        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {

        }

        protected void Application_Error(object sender, EventArgs e)
        {

        }

        protected void Session_End(object sender, EventArgs e)
        {

        }

        protected void Application_End(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Depends on Application_Start having already built _container.
        /// </summary>
        public static T GetInstance<T>() where T : class {
            return _container.GetInstance<T>();
        }

        /// <summary>
        /// The container is static, so it is shared by every HttpApplication instance.
        /// </summary>
        private static Container _container;
    }
}
