using ralbeRio.Service.Entity.UI.LinkedItem.TestHost;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.TestHost
{
    /// <summary>
    ///     TestHostToBeLinkedGetRequest Validator.
    ///     Validates request.
    /// </summary>
    public class TestHostToBeLinkedGetRequestValidator 
        : ProjectSpecificDtoRequestBaseValidator<TestHostToBeLinkedGetRequest>
    {
    }
}
