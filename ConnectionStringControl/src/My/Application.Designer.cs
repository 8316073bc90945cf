#pragma warning disable 1591
namespace ConnectionStringControl.My {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "11.0.0.0")]
    [global::Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute()]
    sealed partial class MyProject {
        
        private static readonly ThreadSafeObjectProvider<ConnectionStringControl.My.MyApplication> m_AppObjectProvider = new ThreadSafeObjectProvider<ConnectionStringControl.My.MyApplication>();
        
        /// <summary>
        /// Returns the application object for the running application
        /// </summary>
        /// <remarks>
        /// This object supports events specific to the application, and provides
        /// access to application-specific info (for example, startup screen).
        /// </remarks>
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Application")]
        internal static ConnectionStringControl.My.MyApplication Application {
            [System.Diagnostics.DebuggerHidden()]
            get {
                return m_AppObjectProvider.GetInstance;
            }
        }
    }
}
namespace ConnectionStringControl.My {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "11.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal class MyApplication : global::Microsoft.VisualBasic.ApplicationServices.ApplicationBase {
        public MyApplication() {
        }
    }
}
#pragma warning restore 1591
