using ralbeRio.Service.Entity.UI.LinkedItem.TestConfiguration;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.TestConfiguration
{
    /// <summary>
    /// The TestConfigurationLinkedItemGetLastSelectedRequest validator
    /// </summary>
    internal class TestConfigurationLinkedItemGetLastSelectedRequestValidator
                   : ProjectSpecificDtoRequestBaseValidator<TestConfigurationLinkedItemGetLastSelectedRequest>
    {

    }
}
