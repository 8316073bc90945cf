using ralbeRio.Service.Entity.UI.LinkedItem.TestHost;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.TestHost
{
    /// <summary>
    /// The TestHostLinkedItemPostLastSelectedRequestValidator
    /// </summary>
    public class TestHostLinkedItemPostLastSelectedRequestValidator 
        : ProjectSpecificDtoRequestBaseValidator<TestHostLinkedItemPostLastSelectedRequest>
    {

    }
}
