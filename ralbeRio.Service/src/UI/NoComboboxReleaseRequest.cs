/*
 * Declares a combobox request type for releases with no members of its own.
 */
using ralbeRio.Service.Common.NoRequest;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.UI
{
    public class NoComboboxReleaseRequest : NoComboboxRequest<Release>
    {
    }
}
