using ralbeRio.Service.Common;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Common.NoRequest;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Empty request class (no combobox request for List Alert entity)
    /// </summary>
    public class NoComboboxListAlertRequest : NoComboboxRequest<ListAlert>
    {
        /// <summary>
        /// Parameterless constructor, so the request can be created without arguments.
        /// </summary>
        public NoComboboxListAlertRequest() : base()
        {
            
        }
    }
}
