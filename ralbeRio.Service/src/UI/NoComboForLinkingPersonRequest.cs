/*
 * Closes the generic linking-combo request over DeptPerson, adding no members.
 */
using ralbeRio.Service.Common.NoRequest;
using ZALNETIA.Common.Domain.Security;

namespace ralbeRio.Service.UI
{
    public class NoComboForLinkingPersonRequest : NoComboForLinkingRequest<DeptPerson>
    {

    }
}
