namespace lorleRia.My {
    
    
    /// <summary>
    /// The project's My.Settings; the page reads no setting of its own.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal sealed partial class MySettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static MySettings defaultInstance = ((MySettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new MySettings())));
        
        internal static MySettings Default {
            get {
                return defaultInstance;
            }
        }
    }
}
