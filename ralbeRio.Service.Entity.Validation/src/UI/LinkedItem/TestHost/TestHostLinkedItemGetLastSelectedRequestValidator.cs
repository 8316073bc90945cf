using ralbeRio.Service.Entity.UI.LinkedItem.TestHost;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.TestHost
{
    /// <summary>
    /// The TestHostLinkedItemGetLastSelectedRequest validator
    /// </summary>
    public class TestHostLinkedItemGetLastSelectedRequestValidator
                  : ProjectSpecificDtoRequestBaseValidator<TestHostLinkedItemGetLastSelectedRequest>
    {
    }
}
