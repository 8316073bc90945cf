using System;
using lannoVex;
using SimpleInjector;

namespace zenriVia
{
    public class Global_asax : System.Web.HttpApplication, IContainerAccessor
    {
        /// <summary>
        /// Static, so one container is shared by all application instances the runtime creates.
        /// </summary>
        static Container _container;

        public void Application_Start(object sender, EventArgs e)
        {
            CreateContainer();
        }

        /// <summary>
        /// The container is fully initialised by the bootstrapper before being published to the
        /// static field, so readers never see a half-built one.
        /// </summary>
        private void CreateContainer()
        {
            var container = new Container();
            lannoVex.Bootstrapper.Init(container);
            _container = container;
        }


        /// <summary>
        /// Returns null until Application_Start has run.
        /// </summary>
        public Container getContainer()
        {
            return _container;
        }

        public void Session_Start(object sender, EventArgs e)
        {
            // Code that runs when a new session is started
        }

        public void Application_BeginRequest(object sender, EventArgs e)
        {
        }

        public void Application_AuthenticateRequest(object sender, EventArgs e)
        {
        }

        public void Application_Error(object sender, EventArgs e)
        {

            // Code that runs when a request generates an error
        }

        public void Session_End(object sender, EventArgs e)
        {
            // Code that runs when a session ends. 
        }

        public void Application_End(object sender, EventArgs e)
        {
            // Code that runs on application shutdown
        }

    }
}
