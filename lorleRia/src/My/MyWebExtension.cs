using Microsoft.VisualBasic.Devices;

namespace lorleRia.My {
    
    
    /// <summary>
    /// The web project's My module: My.Computer on a server (registry, file system, network).
    /// </summary>
    [global::Microsoft.VisualBasic.HideModuleNameAttribute()]
    internal static class MyWebExtension {
        private static readonly ServerComputer s_Computer = new ServerComputer();
        
        internal static ServerComputer Computer {
            get {
                return s_Computer;
            }
        }
    }
}
