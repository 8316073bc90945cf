using Microsoft.VisualBasic;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.CompilerServices;

namespace Config.My
{
    /// <summary>
    /// The "My" access for a WPF application: My.Application is the running Config.Application,
    /// or null when the code runs outside it (e.g. in a designer or a test).
    /// </summary>
    [StandardModule]
    [HideModuleName]
    internal sealed class MyWpfExtension
    {
        internal static global::Config.Application Application
        {
            get
            {
                return global::System.Windows.Application.Current as global::Config.Application;
            }
        }
    }
}

namespace Config
{
    public partial class Application
    {
        private AssemblyInfo m_Info;

        /// <summary>
        /// Information about this program's assembly; DirectoryPath is the folder of Config.exe,
        /// where Settings.xml and its template are kept.
        /// </summary>
        internal AssemblyInfo Info
        {
            get
            {
                if (m_Info == null)
                {
                    m_Info = new AssemblyInfo(typeof(Application).Assembly);
                }
                return m_Info;
            }
        }
    }
}
