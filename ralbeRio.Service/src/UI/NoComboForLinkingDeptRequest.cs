/*
 * Closes the generic NoComboForLinkingRequest over Dept so DeptService can use it as a type
 * argument.
 */
namespace ralbeRio.Service.UI
{
    using ZALNETIA.Common.Domain;
    using ralbeRio.Service.Common.NoRequest;

    public class NoComboForLinkingDeptRequest : NoComboForLinkingRequest<Dept>
    {
        public NoComboForLinkingDeptRequest()
        {
        }
    }
}
