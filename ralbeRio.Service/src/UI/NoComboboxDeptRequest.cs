/*
 * Closes the generic NoComboboxRequest over Dept so DeptService can use it as a type argument.
 */
namespace ralbeRio.Service.UI
{
    using ZALNETIA.Common.Domain;
    using ralbeRio.Service.Common.NoRequest;

    public class NoComboboxDeptRequest : NoComboboxRequest<Dept>
    {
        public NoComboboxDeptRequest()
        {
        }
    }
}
