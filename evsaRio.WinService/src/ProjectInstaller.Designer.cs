namespace evsaRio.WinService
{
    partial class ProjectInstaller
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.qacJIRAConnectorInstaller = new System.ServiceProcess.ServiceInstaller();
            this.qacJIRAConnectorProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            // 
            // qacJIRAConnectorInstaller
            // 
            this.qacJIRAConnectorInstaller.Description = "RalneRex QAComplete JIRA Connector. ";
            this.qacJIRAConnectorInstaller.ServiceName = "qacJIRAConnector";
            this.qacJIRAConnectorInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            // 
            // qacJIRAConnectorProcessInstaller
            // 
            this.qacJIRAConnectorProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.qacJIRAConnectorProcessInstaller.Password = null;
            this.qacJIRAConnectorProcessInstaller.Username = null;
            // 
            // ProjectInstaller
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.qacJIRAConnectorInstaller,
            this.qacJIRAConnectorProcessInstaller});

        }

        #endregion

        internal System.ServiceProcess.ServiceInstaller qacJIRAConnectorInstaller;
        internal System.ServiceProcess.ServiceProcessInstaller qacJIRAConnectorProcessInstaller;
    }
}
