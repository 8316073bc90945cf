/*
 * Defines validators for two kinds of choice list fetch request. A generic config validator,
 * limited to ChoiceListConfigGetRequestBase types, adds no rules of its own, and twelve
 * entity-specific subclasses close it over their config request types. The second namespace holds
 * eleven validators for plain choice list fetch requests that derive straight from the
 * project-specific base. All of these rely on rules registered by the base validators and add
 * nothing themselves. Having a concrete class for each request type ties one validator to each
 * DTO, and the generic layer keeps config requests apart from plain ones.
 */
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

namespace ralbeRio.Service.Entity.Validation.UI.ChoiceList
{
    /// <summary>
    /// The constraint lets only ChoiceListConfigGetRequestBase descendants use this layer. Rules
    /// that every config fetch request should share can be added to this constructor; all twelve
    /// subclasses then pick them up through their base() calls.
    /// </summary>
    public class ChoiceListGetConfigRequestValidator<T> : ProjectSpecificDtoRequestBaseValidator<T> where T : ChoiceListConfigGetRequestBase
    {
        public ChoiceListGetConfigRequestValidator() : base()
        {

        }
    }

    /// <summary>
    /// Closes the generic config validator over the defect request; the constructor body stays
    /// empty because every rule comes through base().
    /// </summary>
    public class DefectChoiceListConfigGetRequestValidator : ChoiceListGetConfigRequestValidator<DefectChoiceListConfigGetRequest>
    {
        public DefectChoiceListConfigGetRequestValidator() : base()
        {

        }
    }

    /// <summary>
    /// Contact config requests get exactly the rules of the generic config layer and of the
    /// project-specific base beneath it.
    /// </summary>
    public class ContactChoiceListConfigGetRequestValidator : ChoiceListGetConfigRequestValidator<ContactChoiceListConfigGetRequest>
    {
        public ContactChoiceListConfigGetRequestValidator() : base()
        {

        }
    }

    public class ProjectPlanChoiceListConfigGetRequestValidator : ChoiceListGetConfigRequestValidator<ProjectPlanChoiceListConfigGetRequest>
    {
        public ProjectPlanChoiceListConfigGetRequestValidator() : base()
        {

        }
    }

    public class ProjectTaskChoiceListConfigGetRequestValidator : ChoiceListGetConfigRequestValidator<ProjectTaskChoiceListConfigGetRequest>
    {
        public ProjectTaskChoiceListConfigGetRequestValidator() : base()
        {

        }
    }

    public class ReleaseChoiceListConfigGetRequestValidator : ChoiceListGetConfigRequestValidator<ReleaseChoiceListConfigGetRequest>
    {
        public ReleaseChoiceListConfigGetRequestValidator() : base()
        {

        }
    }

    public class RequirementChoiceListConfigGetRequestValidator : ChoiceListGetConfigRequestValidator<RequirementChoiceListConfigGetRequest>
    {
        public RequirementChoiceListConfigGetRequestValidator() : base()
        {

        }
    }

    /// <summary>
    /// Test config requests use the generic layer unchanged, as do the other entity config
    /// validators in this namespace.
    /// </summary>
    public class TestChoiceListConfigGetRequestValidator : ChoiceListGetConfigRequestValidator<TestChoiceListConfigGetRequest>
    {
        public TestChoiceListConfigGetRequestValidator() : base()
        {

        }
    }

    public class TestConfigurationChoiceListConfigGetRequestValidator : ChoiceListGetConfigRequestValidator<TestConfigurationChoiceListConfigGetRequest>
    {
        public TestConfigurationChoiceListConfigGetRequestValidator() : base()
        {

        }
    }

    public class TestHostChoiceListConfigGetRequestValidator : ChoiceListGetConfigRequestValidator<TestHostChoiceListConfigGetRequest>
    {
        public TestHostChoiceListConfigGetRequestValidator() : base()
        {

        }
    }

    public class TestScheduleChoiceListConfigGetRequestValidator : ChoiceListGetConfigRequestValidator<TestScheduleChoiceListConfigGetRequest>
    {
        public TestScheduleChoiceListConfigGetRequestValidator() : base()
        {

        }
    }

    public class TestSetChoiceListConfigGetRequestValidator : ChoiceListGetConfigRequestValidator<TestSetChoiceListConfigGetRequest>
    {
        public TestSetChoiceListConfigGetRequestValidator() : base()
        {

        }
    }

    /// <summary>
    /// The request type is written with its namespace path because the List choice list namespace
    /// is not among this file's using directives.
    /// </summary>
    public class ListChoiceListConfigGetRequestValidator : ChoiceListGetConfigRequestValidator<Entity.UI.ChoiceList.List.ListChoiceListConfigGetRequest>
    {
        public ListChoiceListConfigGetRequestValidator() : base()
        {

        }
    }
}

namespace ralbeRio.Service.Entity.Validation.UI.ChoiceList.Get
{
    using ralbeRio.Service.Entity.Validation.UI.ChoiceList;
    using ralbeRio.Service.Entity.UI.ChoiceList.ProjectTask;
    using ralbeRio.Service.Entity.UI.ChoiceList.ProjectPlan;
    using ralbeRio.Service.Entity.UI.ChoiceList.Release;
    using ralbeRio.Service.Entity.UI.ChoiceList.TestSchedule;
    using ralbeRio.Service.Entity.UI.ChoiceList.TestHost;
    using ralbeRio.Service.Entity.UI.ChoiceList.TestConfiguration;
    using ralbeRio.Service.Entity.UI.ChoiceList.Test;
    using ralbeRio.Service.Entity.UI.ChoiceList.Requirement;
    using ralbeRio.Service.Entity.UI.ChoiceList.Contact;
    using ralbeRio.Service.Entity.UI.ChoiceList.TestSet;
    using ralbeRio.Service.Entity.UI.ChoiceList.Defect;

    /// <summary>
    /// Validators in this namespace cover the plain choice list fetch requests. Unlike the config
    /// group, they skip the generic layer and derive directly from the project-specific base, so
    /// rules added to the generic config validator do not reach them.
    /// </summary>
    public class TestSetChoiceListGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestSetChoiceListGetRequest>
    {
        public TestSetChoiceListGetRequestValidator() : base()
        {

        }
    }
    public class TestScheduleChoiceListGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestScheduleChoiceListGetRequest>
    {
        public TestScheduleChoiceListGetRequestValidator() : base()
        {

        }
    }
    public class TestHostChoiceListGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestHostChoiceListGetRequest>
    {
        public TestHostChoiceListGetRequestValidator() : base()
        {

        }
    }
    public class TestConfigurationChoiceListGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestConfigurationChoiceListGetRequest>
    {
        public TestConfigurationChoiceListGetRequestValidator() : base()
        {

        }
    }
    /// <summary>
    /// No rules are added here; validation of a test choice list fetch request rests entirely on
    /// the project-specific base.
    /// </summary>
    public class TestChoiceListGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestChoiceListGetRequest>
    {
        public TestChoiceListGetRequestValidator() : base()
        {

        }
    }
    public class RequirementChoiceListGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<RequirementChoiceListGetRequest>
    {
        public RequirementChoiceListGetRequestValidator() : base()
        {

        }
    }
    public class ReleaseChoiceListGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<ReleaseChoiceListGetRequest>
    {
        public ReleaseChoiceListGetRequestValidator() : base()
        {

        }
    }
    public class ProjectTaskChoiceListGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<ProjectTaskChoiceListGetRequest>
    {
        public ProjectTaskChoiceListGetRequestValidator() : base()
        {

        }
    }
    public class ProjectPlanChoiceListGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<ProjectPlanChoiceListGetRequest>
    {
        public ProjectPlanChoiceListGetRequestValidator() : base()
        {

        }
    }
    public class ContactChoiceListGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<ContactChoiceListGetRequest>
    {
        public ContactChoiceListGetRequestValidator() : base()
        {

        }
    }
    /// <summary>
    /// This namespace has no List counterpart, whereas the config group above includes one.
    /// </summary>
    public class DefectChoiceListGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<DefectChoiceListGetRequest>
    {
        public DefectChoiceListGetRequestValidator() : base()
        {

        }
    }
}
