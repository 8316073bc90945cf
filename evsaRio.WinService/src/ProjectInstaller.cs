using System.ComponentModel;
using System.Configuration.Install;

namespace evsaRio.WinService
{
    /// <summary>
    /// Defines installer.
    /// </summary>
    [RunInstaller(true)]
    public partial class ProjectInstaller : Installer
    {
        /// <summary>
        /// Initializes a new instance of the ProjectInstaller class.
        /// </summary>
        public ProjectInstaller()
        {
            // Registers the service to start automatically under the LocalSystem account.
            InitializeComponent();
        }
    }
}
