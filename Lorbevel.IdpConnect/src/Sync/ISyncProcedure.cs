using System;
using System.Runtime.InteropServices;
using Lorbevel.IdpConnect.DataAccess;

namespace Lorbevel.IdpConnect.Sync
{
    /// <summary>
    /// Component that synchronizes users data from IdPConnect to data store (ALM)
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISyncProcedure 
    {
        /// <summary>
        /// Run a synchronization procedure.
        /// <remarks>Make sure that <code>IdpConnect.nlog.config</code> file exists and is configured properly</remarks>
        /// </summary>
        void Run();
    }

    /// <summary>
    /// Kept off COM because .NET events using EventHandler cannot be raised to COM clients through
    /// this interface.
    /// </summary>
    [ComVisible(false)]
    public interface ISyncProcedureWithEvents : ISyncProcedure
    {
        /// <summary>
        /// Observe a progress of a synchronisation
        /// </summary>
        event EventHandler<ProgressEventArgs> ProgressEvent;
    }
}
