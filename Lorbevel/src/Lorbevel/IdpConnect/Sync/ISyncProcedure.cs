/*
 * Defines the sync procedure contract: COM clients call Run through late-bound IDispatch, and .NET
 * callers can use the event variant to receive progress reports.
 */
using Lorbevel.IdpConnect.DataAccess;
using System;
using System.Runtime.InteropServices;

namespace Lorbevel.IdpConnect.Sync
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface ISyncProcedure
    {
        void Run();
    }

    [ComVisible(false)]
    public interface ISyncProcedureWithEvents : ISyncProcedure
    {
        event EventHandler<ProgressEventArgs> ProgressEvent;
    }
}
