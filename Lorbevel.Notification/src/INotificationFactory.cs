/*
 * Factory contract, exposed to COM under a fixed GUID, that returns a notification provider for an
 * application code.
 */
using System.Runtime.InteropServices;

namespace Lorbevel.Notification
{
    [ComVisible(true)]
    [Guid("1E80757A-1C6F-4A4D-99F9-DCEB0623B8F4")]
    public interface INotificationFactory
    {
        INotificationProvider CreateProvider(string appCode);
    }
}
