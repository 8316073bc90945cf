using ralbeRio.Service.Entity.UI.Release.ReleaseLinkTypes.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Release.ReleaseLinkTypes.Test
{
    /// <summary>
    /// Test Release link types validator
    /// </summary>
    public class TestReleaseLinkTypesGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestReleaseLinkTypesGetRequest>
    {
    }
}
