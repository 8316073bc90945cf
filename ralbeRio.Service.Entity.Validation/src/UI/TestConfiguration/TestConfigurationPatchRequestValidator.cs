/*
 * Checks a partial update request in which every field is optional, so each rule runs only when
 * its field is supplied. Text fields get length caps and id fields must be non-negative, in
 * addition to the entity id and project rules inherited from the base.
 */
using ralbeRio.Service.Entity.UI.TestConfiguration;
using ServiceStack.FluentValidation;


namespace ralbeRio.Service.Entity.Validation.UI.TestConfiguration
{
    /// <summary>
    /// Validators for <see cref="TestConfigurationPatchRequest"/>
    /// </summary>
    public class TestConfigurationPatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestConfigurationPatchRequest>
    {
        /// <summary>
        /// Initialize instance of <see cref="TestConfigurationPatchRequestValidator"/>
        /// </summary>
        public TestConfigurationPatchRequestValidator():base()
        {

            // A null or whitespace title skips the check, and a 255-character title passes while
            // one of 256 fails.
            RuleFor(x => x.Title).Length(0, 255).When(x => !string.IsNullOrWhiteSpace(x.Title));
            // A null id skips the check, 0 passes and -1 fails; the next three ids follow the same
            // pattern.
            RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0).When(x => x.FolderId.HasValue);
            RuleFor(x => x.OriginalId).GreaterThanOrEqualTo(0).When(x => x.OriginalId.HasValue);
            RuleFor(x => x.ImportId).GreaterThanOrEqualTo(0).When(x => x.ImportId.HasValue);
            RuleFor(x => x.OwnerUserId).GreaterThanOrEqualTo(0).When(x => x.OwnerUserId.HasValue);
            // Like the title rule, but with a 100-character cap, which also applies to Resolution
            // and Browser.
            RuleFor(x => x.OperatingSystem).Length(0, 100).When(x => !string.IsNullOrWhiteSpace(x.OperatingSystem));
            RuleFor(x => x.Resolution).Length(0, 100).When(x => !string.IsNullOrWhiteSpace(x.Resolution));
            RuleFor(x => x.Browser).Length(0, 100).When(x => !string.IsNullOrWhiteSpace(x.Browser));
        }
    }
}
