/*
 * Validates choice list update requests. The items rules are defined once in a generic base
 * validator, which runs each update item through its own validator. A second generic validator
 * joins the project-specific base rules with those items rules by running a fresh items validator
 * inside a delegate rule. Most entity-specific patch validators close that combined validator. The
 * Project and DeptPerson validators close only the items validator, so they get no
 * project-specific rules.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.ChoiceList;
using ralbeRio.Service.Entity.UI.ChoiceList.Defect;
using ralbeRio.Service.Entity.UI.ChoiceList.Contact;
using ralbeRio.Service.Entity.UI.ChoiceList.ProjectPlan;
using ralbeRio.Service.Entity.UI.ChoiceList.ProjectTask;
using ralbeRio.Service.Entity.UI.ChoiceList.Release;
using ralbeRio.Service.Entity.UI.ChoiceList.Requirement;
using ralbeRio.Service.Entity.UI.ChoiceList.Test;
using ralbeRio.Service.Entity.UI.ChoiceList.TestConfiguration;
using ralbeRio.Service.Entity.UI.ChoiceList.TestHost;
using ralbeRio.Service.Entity.UI.ChoiceList.TestSchedule;
using ralbeRio.Service.Entity.UI.ChoiceList.TestSet;
using ralbeRio.Service.Entity.UI.ChoiceList.List;
using ralbeRio.Service.Entity.UI.ChoiceList.Project;
using ralbeRio.Service.Entity.UI.ChoiceList.DeptPerson;

namespace ralbeRio.Service.Entity.Validation.UI.ChoiceList
{
    /// <summary>
    /// The constraint requires both the patch base type and IProjectSpecificDto, so that one
    /// request can satisfy both base validators.
    /// </summary>
    public class ChoiceListPatchRequestValidator<T> : ProjectSpecificDtoRequestBaseValidator<T> where T : ChoiceListPatchRequestBase, IProjectSpecificDto
    {
        public ChoiceListPatchRequestValidator() : base()
        {
            // A class can have only one validator base class, so the items rules are pulled in
            // through composition. The delegate rule returns the errors of the inner validator and
            // adds them to this validator's result, alongside the project-specific errors.
            AddRule(new ServiceStack.FluentValidation.Internal.DelegateValidator<T>(x => {
                // A new inner validator is built on every validation call. It validates the whole
                // request object, not just the Items property.
                return new ChoiceListPatchRequestBaseValidator<T>().Validate(x).Errors;
            }));
        }
    }

    /// <summary>
    /// Holds the rules shared by every choice list patch request, whether or not it is
    /// project-specific.
    /// </summary>
    public class ChoiceListPatchRequestBaseValidator<T> : BaseValidator<T> where T : ChoiceListPatchRequestBase
    {
        public ChoiceListPatchRequestBaseValidator() : base()
        {
            // Each element of Items goes through ChoiceListUpdateItemValidator. Items itself has
            // no NotNull rule, in contrast to the Values rule on each item.
            RuleFor(x => x.Items).SetCollectionValidator(new ChoiceListUpdateItemValidator());
        }
    }

    /// <summary>
    /// Defect patch requests get the project-specific rules plus the items rules through the
    /// delegate in the generic constructor.
    /// </summary>
    public class DefectChoiceListPatchRequestValidator : ChoiceListPatchRequestValidator<DefectChoiceListPatchRequest>
    {
        public DefectChoiceListPatchRequestValidator() : base()
        {

        }
    }

    public class ContactChoiceListPatchRequestValidator : ChoiceListPatchRequestValidator<ContactChoiceListPatchRequest>
    {
        public ContactChoiceListPatchRequestValidator() : base()
        {

        }
    }

    public class ProjectPlanChoiceListPatchRequestValidator : ChoiceListPatchRequestValidator<ProjectPlanChoiceListPatchRequest>
    {
        public ProjectPlanChoiceListPatchRequestValidator() : base()
        {

        }
    }

    public class ProjectTaskChoiceListPatchRequestValidator : ChoiceListPatchRequestValidator<ProjectTaskChoiceListPatchRequest>
    {
        public ProjectTaskChoiceListPatchRequestValidator() : base()
        {

        }
    }

    public class ReleaseChoiceListPatchRequestValidator : ChoiceListPatchRequestValidator<ReleaseChoiceListPatchRequest>
    {
        public ReleaseChoiceListPatchRequestValidator() : base()
        {

        }
    }

    public class RequirementChoiceListPatchRequestValidator : ChoiceListPatchRequestValidator<RequirementChoiceListPatchRequest>
    {
        public RequirementChoiceListPatchRequestValidator() : base()
        {

        }
    }

    public class TestChoiceListPatchRequestValidator : ChoiceListPatchRequestValidator<TestChoiceListPatchRequest>
    {
        public TestChoiceListPatchRequestValidator() : base()
        {

        }
    }

    public class TestConfigurationChoiceListPatchRequestValidator : ChoiceListPatchRequestValidator<TestConfigurationChoiceListPatchRequest>
    {
        public TestConfigurationChoiceListPatchRequestValidator() : base()
        {

        }
    }

    public class TestHostChoiceListPatchRequestValidator : ChoiceListPatchRequestValidator<TestHostChoiceListPatchRequest>
    {
        public TestHostChoiceListPatchRequestValidator() : base()
        {

        }
    }

    public class TestScheduleChoiceListPatchRequestValidator : ChoiceListPatchRequestValidator<TestScheduleChoiceListPatchRequest>
    {
        public TestScheduleChoiceListPatchRequestValidator() : base()
        {

        }
    }

    public class TestSetChoiceListPatchRequestValidator : ChoiceListPatchRequestValidator<TestSetChoiceListPatchRequest>
    {
        public TestSetChoiceListPatchRequestValidator() : base()
        {

        }
    }

    /// <summary>
    /// The List patch request follows the same combined path as the entity validators above.
    /// </summary>
    public class ListChoiceListPatchRequestValidator : ChoiceListPatchRequestValidator<ListChoiceListPatchRequest>
    {
        public ListChoiceListPatchRequestValidator() : base()
        {

        }
    }
    /// <summary>
    /// Derives from the items-only validator, so Project patch requests get the update item checks
    /// and none of the project-specific base rules.
    /// </summary>
    public class ProjectChoiceListPatchRequestValidator : ChoiceListPatchRequestBaseValidator<ProjectChoiceListPatchRequest>
    {
        public ProjectChoiceListPatchRequestValidator() : base()
        {

        }
    }

    /// <summary>
    /// The base class is the same as for Project, so DeptPerson patch requests are checked only on
    /// their items.
    /// </summary>
    public class DeptPersonChoiceListPatchRequestValidator : ChoiceListPatchRequestBaseValidator<DeptPersonChoiceListPatchRequest>
    {
        public DeptPersonChoiceListPatchRequestValidator() : base()
        {

        }
    }
}
