/*
 * Validates the creation of custom field definitions. CustomFieldPostBaseValidator holds the field
 * rules, which are all unconditional except the size and SQL checks that FieldType selects.
 * CustomFieldPostValidator layers these rules onto the project-specific base rules by running a
 * base validator inside a delegate rule, so both sets of errors end up in one result. Project and
 * department-person requests use the base rules alone.
 */
using ServiceStack.FluentValidation;
using ServiceStack.FluentValidation.Internal;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.CustomField;
using ralbeRio.Service.Entity.Validation.Common;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.Validation.UI.CustomField
{
    public class CustomFieldPostValidator<T> : ProjectSpecificDtoRequestBaseValidator<T> where T : CustomFieldPostRequestBase, IProjectSpecificDto
    {
        public CustomFieldPostValidator()
        {
            // A new CustomFieldPostBaseValidator is built on every validation call, and its Errors
            // are returned as this rule's failures, merging them into the outer result.
            AddRule(new DelegateValidator<T>(x => new CustomFieldPostBaseValidator<T>().Validate(x).Errors));
        }
    }


    public class CustomFieldPostBaseValidator<T> : BaseValidator<T> where T : CustomFieldPostRequestBase
    {
        public CustomFieldPostBaseValidator()
        {
            // Field slots run from 1 to 90, so 0 and 91 both fail.
            RuleFor(x => x.FieldNumber).InclusiveBetween(1, 90);
            RuleFor(x => x.FieldName).NotEmpty().Length(1, 30);
            RuleFor(x => x.FieldType).NotEmpty().Must(x => CustomFieldTypes.GetFieldTypes().ContainsKey(x)).WithMessage(MessagesForValidators.InvalidCustomFieldType, x => x.FieldType);
            // Size is limited to the range 1 to 20000 only for "Text" fields; this rule ignores
            // the size for every other type.
            RuleFor(x => x.FieldSize).InclusiveBetween(1, 20000).When(x => x.FieldType == "Text");
            // Unlike the patch rules, a null CustomSql also fails here when the type is either SQL
            // look-up, because the condition tests only FieldType.
            RuleFor(x => x.CustomSql).NotEmpty().When(x => (x.FieldType == "SQL Look Up" ||
                                                            x.FieldType == "SQL Look Up Sub"));
        }
    }


    public class ContactCustomFieldPostRequestValidator : CustomFieldPostValidator<ralbeRio.Service.Entity.UI.CustomField.Contact.ContactCustomFieldPostRequest> { }
    public class DefectCustomFieldPostRequestValidator : CustomFieldPostValidator<ralbeRio.Service.Entity.UI.CustomField.Defect.DefectCustomFieldPostRequest> { }
    public class ProjectPlanCustomFieldPostRequestValidator : CustomFieldPostValidator<ralbeRio.Service.Entity.UI.CustomField.ProjectPlan.ProjectPlanCustomFieldPostRequest> { }
    public class ProjectTaskCustomFieldPostRequestValidator : CustomFieldPostValidator<ralbeRio.Service.Entity.UI.CustomField.ProjectTask.ProjectTaskCustomFieldPostRequest> { }
    public class ReleaseCustomFieldPostRequestValidator : CustomFieldPostValidator<ralbeRio.Service.Entity.UI.CustomField.Release.ReleaseCustomFieldPostRequest> { }
    public class RequirementCustomFieldPostRequestValidator : CustomFieldPostValidator<ralbeRio.Service.Entity.UI.CustomField.Requirement.RequirementCustomFieldPostRequest> { }
    public class TestCustomFieldPostRequestValidator : CustomFieldPostValidator<ralbeRio.Service.Entity.UI.CustomField.Test.TestCustomFieldPostRequest> { }
    public class TestConfigurationCustomFieldPostRequestValidator : CustomFieldPostValidator<ralbeRio.Service.Entity.UI.CustomField.TestConfiguration.TestConfigurationCustomFieldPostRequest> { }
    public class TestHostCustomFieldPostRequestValidator : CustomFieldPostValidator<ralbeRio.Service.Entity.UI.CustomField.TestHost.TestHostCustomFieldPostRequest> { }
    public class TestScheduleCustomFieldPostRequestValidator : CustomFieldPostValidator<ralbeRio.Service.Entity.UI.CustomField.TestSchedule.TestScheduleCustomFieldPostRequest> { }
    public class TestSetCustomFieldPostRequestValidator : CustomFieldPostValidator<ralbeRio.Service.Entity.UI.CustomField.TestSet.TestSetCustomFieldPostRequest> { }

    /// <summary>
    /// These two use only the field rules, without the project-specific base, so they need not
    /// implement IProjectSpecificDto as the wrapper's constraint demands.
    /// </summary>
    public class ProjectCustomFieldPostRequestValidator : CustomFieldPostBaseValidator<ralbeRio.Service.Entity.UI.CustomField.Project.ProjectCustomFieldPostRequest> { }
    public class DeptPersonCustomFieldPostRequestValidator : CustomFieldPostBaseValidator<ralbeRio.Service.Entity.UI.CustomField.DeptPerson.DeptPersonCustomFieldPostRequest> { }
}
