using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.ServiceProcess;

namespace SoltaVo
{
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components is not null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // Required by the Component Designer
        private System.ComponentModel.IContainer components;

        internal virtual ServiceProcessInstaller SoltaVoProcessInstaller
        {
            get => _SoltaVoProcessInstaller;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _SoltaVoProcessInstaller = value;
        }

        internal virtual ServiceInstaller SoltaVoInstaller
        {
            get => _SoltaVoInstaller;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var _Vb_t_eh_1 = new InstallEventHandler(SoltaVoInstaller_AfterInstall);
                if (_SoltaVoInstaller is not null)
                {
                    _SoltaVoInstaller.AfterInstall -= _Vb_t_eh_1;
                }

                _SoltaVoInstaller = value;
                if (_SoltaVoInstaller is not null)
                {
                    _SoltaVoInstaller.AfterInstall += _Vb_t_eh_1;
                }
            }
        }

        // NOTE: The following procedure is required by the Component Designer
        // It can be modified using the Component Designer.
        // Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            SoltaVoProcessInstaller = new ServiceProcessInstaller();
            SoltaVoInstaller = new ServiceInstaller();

            // 
            // SoltaVoProcessInstaller
            // 
            SoltaVoProcessInstaller.Account = ServiceAccount.LocalSystem;
            SoltaVoProcessInstaller.Password = null;
            SoltaVoProcessInstaller.Username = null;
            // 
            // SoltaVoInstaller
            // 
            SoltaVoInstaller.Description = "RalneRex QAComplete Service Manager. Controls auxiliary jobs running on your ALM/QAComplete server on a scheduled basis. Version 10.1.4.";
            SoltaVoInstaller.ServiceName = "SoltaVo";
            SoltaVoInstaller.StartType = ServiceStartMode.Automatic;
            Installers.AddRange(new Installer[] { SoltaVoProcessInstaller, SoltaVoInstaller });
        }

        public ProjectInstaller() : base()
        {
            InitializeComponent();
        }

        private ServiceProcessInstaller _SoltaVoProcessInstaller;
        private ServiceInstaller _SoltaVoInstaller;

        private void SoltaVoInstaller_AfterInstall(object sender, InstallEventArgs e)
        {
        }
    }
}
