/*
 * Gives the service a VB-style My.Application: one shared MyApplication, created with the type.
 * Its ApplicationBase members, such as Info and Log, are reached through the module's Application
 * property.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.CompilerServices;

namespace SoltaVo.My
{
    /// <summary>
    /// The "My" pieces the service uses: My.Application (Info.DirectoryPath, Log).
    /// </summary>
    [StandardModule]
    [HideModuleName]
    internal sealed class MyProject
    {
        private static readonly MyApplication m_Application = new MyApplication();

        internal static MyApplication Application
        {
            get
            {
                return m_Application;
            }
        }
    }

    internal class MyApplication : ApplicationBase
    {
    }
}
