using ralbeRio.Service.Common;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Common.NoRequest;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Empty request class (no sync items request for List Alert entity)
    /// </summary>
    public class NoSyncItemsListAlertRequest : NoSyncItemsRequest<ListAlert>
    {
        /// <summary>
        /// Parameterless constructor, so the request can be created without arguments.
        /// </summary>
        public NoSyncItemsListAlertRequest() : base()
        {
            
        }
    }
}
