/*
 * Holds one validator for each of the five test configuration requests. Only add and update look
 * at the configuration itself, and only at its Name. Add alone also requires project and folder
 * ids. The other three check just ids or the filter's project id.
 */
using ServiceStack.FluentValidation;
using welvoDor.Service.Entity.DTO.TestConfiguration;
using welvoDor.Service.Entity.Validation.Common;

namespace welvoDor.Service.Entity.Validation.TestConfiguration
{
    /// <summary>
    /// Adding a configuration needs a project and folder. Name is 1 to 150 characters.
    /// </summary>
    public class TestConfigurations_AddValidator : AuthenticationDataRequestValidator<TestConfigurations_Add>
    {
        public TestConfigurations_AddValidator()
        {
            RuleFor(r => r.ProjectId).NotEmpty();
            RuleFor(r => r.FolderId).NotEmpty();
            RuleFor(r => r.TestConfiguration).NotNull();
            RuleFor(r => r.TestConfiguration.Name).NotNull();
            // An empty "" fails both this rule and MinimumLength(1). "  " fails only this one,
            // because whitespace counts as empty.
            RuleFor(r => r.TestConfiguration.Name).NotEmpty();
            RuleFor(r => r.TestConfiguration.Name).MinimumLength(1);
            // Exactly 150 characters pass, and 151 fail.
            RuleFor(r => r.TestConfiguration.Name).MaximumLength(150);
        }
    }

    /// <summary>
    /// Delete needs at least one configuration id.
    /// </summary>
    public class TestConfigurations_DeleteValidator : AuthenticationDataRequestValidator<TestConfigurations_Delete>
    {
        public TestConfigurations_DeleteValidator()
        {
            RuleFor(r => r.TestConfigurationIds).NotNull();
            // Null passes this predicate, so it is reported once, by NotNull. A zero-length array
            // fails only here.
            RuleFor(r => r.TestConfigurationIds).Must(t => t == null || t.Length > 0);
        }
    }

    public class TestConfigurations_LoadByCriteriaValidator : AuthenticationDataRequestValidator<TestConfigurations_LoadByCriteria>
    {
        public TestConfigurations_LoadByCriteriaValidator()
        {
            RuleFor(r => r.TestConfigurationFilterSettings).NotNull();
            // The configuration filter is checked only for ProjectId, and nothing else in it is
            // validated.
            RuleFor(r => r.TestConfigurationFilterSettings.ProjectId).NotEmpty();
        }
    }

    public class TestConfigurations_LoadValidator : AuthenticationDataRequestValidator<TestConfigurations_Load>
    {
        public TestConfigurations_LoadValidator()
        {
            RuleFor(r => r.TestConfigurationId).NotEmpty();
        }
    }

    /// <summary>
    /// Update checks only the Name limits, 1 to 150 characters.
    /// </summary>
    public class TestConfigurations_UpdateValidator : AuthenticationDataRequestValidator<TestConfigurations_Update>
    {
        public TestConfigurations_UpdateValidator()
        {
            RuleFor(r => r.TestConfiguration).NotNull();
            RuleFor(r => r.TestConfiguration.Name).NotNull();
            RuleFor(r => r.TestConfiguration.Name).NotEmpty();
            RuleFor(r => r.TestConfiguration.Name).MinimumLength(1);
            // Name is the only configuration field this validator checks.
            RuleFor(r => r.TestConfiguration.Name).MaximumLength(150);
        }
    }
}
