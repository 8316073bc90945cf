/*
 * Declares one validator for each of ten audit fetch request types. Each binds its request type to
 * the entity-id and project-specific base validator and adds no rules, so every rule comes from
 * that shared base. A new audit request type needs the same pattern: a subclass whose constructor
 * calls base() and whose generic argument is the new request type.
 */
namespace ralbeRio.Service.Entity.Validation.UI.Audit
{
    using ralbeRio.Service.Entity.UI.Audit;

    /// <summary>
    /// The empty constructor body is deliberate, because the chained base() call registers every
    /// rule this request gets.
    /// </summary>
    public class ListManagerAuditGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ListManagerAuditGetRequest>
    {
        public ListManagerAuditGetRequestValidator() : base()
        {

        }
    }

    /// <summary>
    /// Like the other nine validators here, this one differs from its siblings only in the request
    /// type it closes the base over.
    /// </summary>
    public class ListAuditGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ListAuditGetRequest>
    {
        public ListAuditGetRequestValidator() : base()
        {

        }
    }
    public class DefectAuditGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<DefectAuditGetRequest>
    {
        public DefectAuditGetRequestValidator() : base()
        {

        }
    }
    public class ReleaseAuditGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ReleaseAuditGetRequest>
    {
        public ReleaseAuditGetRequestValidator() : base()
        {

        }
    }
    public class RequirementAuditGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<RequirementAuditGetRequest>
    {
        public RequirementAuditGetRequestValidator() : base()
        {

        }
    }
    public class TestAuditGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestAuditGetRequest>
    {
        public TestAuditGetRequestValidator() : base()
        {

        }
    }
    public class TestHostAuditGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestHostAuditGetRequest>
    {
        public TestHostAuditGetRequestValidator() : base()
        {

        }
    }
    public class TestConfigurationAuditGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestConfigurationAuditGetRequest>
    {
        public TestConfigurationAuditGetRequestValidator() : base()
        {

        }
    }
    public class TestScheduleAuditGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestScheduleAuditGetRequest>
    {
        public TestScheduleAuditGetRequestValidator() : base()
        {

        }
    }
    public class TestSetAuditGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestSetAuditGetRequest>
    {
        public TestSetAuditGetRequestValidator() : base()
        {

        }
    }
}
