using System.ServiceProcess;

namespace evsaRio.WinService
{
    /// <summary>
    /// Entry point.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        private static void Main()
        {
            // Hands control to the service control manager and returns once the service stops.
            ServiceBase.Run(new ServiceBase[] 
			{ 
				new WinService() 
			});
        }
    }
}
