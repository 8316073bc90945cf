/*
 * Creates identity-provider clients and sync procedures per application code; COM clients see only
 * the non-cancellable sync overload, while .NET callers can pass cancellation, test mode and get
 * progress events.
 */
using System.Runtime.InteropServices;
using System.Threading;
using Lorbevel.IdpConnect.Sync;

namespace Lorbevel.IdpConnect
{

    [Guid("511991E2-3E55-4E65-85C4-104C1C69C84A")]
    [ComVisible(true)]
    public interface IIdpConnectorFactory
    {
        IIdpConnector CreateIdpConnector(string appCode);
        ISyncProcedure CreateSyncProcedure(string appCode, string emailRestrictedBy);

        /// <summary>
        /// Hidden from COM, so COM callers cannot reach this overload or its event-bearing result
        /// type.
        /// </summary>
        [ComVisible(false)]
        ISyncProcedureWithEvents CreateSyncProcedure(string appCode, CancellationToken cancellationToken,
            bool testMode);
    }
}
