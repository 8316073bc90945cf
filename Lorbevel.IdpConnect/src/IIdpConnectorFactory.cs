using System;
using System.Runtime.InteropServices;
using System.Threading;
using Lorbevel.IdpConnect.Sync;

namespace Lorbevel.IdpConnect
{
    [ComVisible(true)]
    [Guid("511991E2-3E55-4E65-85C4-104C1C69C84A")]
    public interface IIdpConnectorFactory
    {
        /// <summary>
        /// Creates an instance of <code>IIdpConnector</code> to work with IdentityProvider
        /// </summary>
        /// <param name="appCode">Application code provided during registration with SEC</param>
        /// <returns></returns>
        IIdpConnector CreateIdpConnector(string appCode);

        /// <summary>
        /// Overloads are not visible to COM clients, so this is the only CreateSyncProcedure they
        /// can call. The other is hidden.
        /// </summary>
        ISyncProcedure CreateSyncProcedure(string appCode, string emailRestrictedBy);
        /// <summary>
        /// Create instance of <code>ISyncProcedureWithEvents</code> with <param name="testMode"> = true in case</param>
        /// you want to skip db updates (constructor with configuration from app.config)
        /// </summary>
        /// <param name="appCode"></param>
        /// <param name="cancellationToken"></param>
        /// <param name="testMode"></param>
        /// <returns></returns>
        [ComVisible(false)]
        ISyncProcedureWithEvents CreateSyncProcedure(string appCode, CancellationToken cancellationToken, bool testMode);
    }
}
