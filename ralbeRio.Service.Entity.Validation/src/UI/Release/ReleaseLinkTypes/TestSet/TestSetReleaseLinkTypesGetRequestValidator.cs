using ralbeRio.Service.Entity.UI.Release.ReleaseLinkTypes.TestSet;

namespace ralbeRio.Service.Entity.Validation.UI.Release.ReleaseLinkTypes.TestSet
{
    /// <summary>
    /// Test Set Release link types validator
    /// </summary>
    public class TestSetReleaseLinkTypesGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestSetReleaseLinkTypesGetRequest>
    {
    }
}
