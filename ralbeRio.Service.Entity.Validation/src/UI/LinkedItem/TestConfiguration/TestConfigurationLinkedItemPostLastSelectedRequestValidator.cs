using ralbeRio.Service.Entity.UI.LinkedItem.TestConfiguration;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.TestConfiguration
{
    /// <summary>
    /// The TestConfigurationLinkedItemPostLastSelectedRequest validator
    /// </summary>
    public class TestConfigurationLinkedItemPostLastSelectedRequestValidator
                   : ProjectSpecificDtoRequestBaseValidator<TestConfigurationLinkedItemPostLastSelectedRequest>
    {

    }
}
