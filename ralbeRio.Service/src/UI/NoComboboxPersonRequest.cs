/*
 * Binds the generic combobox request to DeptPerson and adds nothing of its own.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Common.NoRequest;
using ZALNETIA.Common.Domain.Security;


namespace ralbeRio.Service.UI
{
    public class NoComboboxPersonRequest : NoComboboxRequest<DeptPerson>
    {
	}
            
}
