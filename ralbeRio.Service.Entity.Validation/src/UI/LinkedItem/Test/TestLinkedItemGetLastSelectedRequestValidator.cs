using ralbeRio.Service.Entity.UI.LinkedItem.Test;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.Test
{
    /// <summary>
    /// Defines validation rules to verify Get UI/TestLinkedItemsGetLastSelected Request fields
    /// </summary>
    public class TestLinkedItemGetLastSelectedRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestLinkedItemGetLastSelectedRequest>
    {
    }
}
