/*
 * Validates partial updates to custom field definitions, where each rule fires only when the value
 * it checks, or FieldType, was supplied, so an omitted value is left alone.
 * CustomFieldPatchBaseValidator holds these rules and is used directly for the project and
 * department-person requests. The other entity requests are bound to CustomFieldPatchValidator
 * instead. FieldType drives the conditional checks, deciding whether FieldSize or CustomSql is
 * examined at all.
 */
using ralbeRio.Service.Entity.UI.CustomField;
using ralbeRio.Service.Entity.Validation.Common;
using ZALNETIA.Common.Constants;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.CustomField
{
    public class CustomFieldPatchBaseValidator<T> : BaseValidator<T> where T : CustomFieldPatchRequestBase
    {
        public CustomFieldPatchBaseValidator()
        {
            // An empty or whitespace-only name fails NotEmpty, and a 31-character name fails
            // Length; a null name skips both rules.
            When(x => x.FieldName != null, () => RuleFor(x => x.FieldName).NotEmpty().Length(1, 30)); // FieldName can be null for update builtin field
            // The supplied type must be a key of CustomFieldTypes.GetFieldTypes(); on failure the
            // message is formatted with the rejected FieldType value.
            When(x => x.FieldType != null, () => RuleFor(x => x.FieldType).NotEmpty().Must(x => CustomFieldTypes.GetFieldTypes().ContainsKey(x)).WithMessage(MessagesForValidators.InvalidCustomFieldType, x => x.FieldType));
            // FieldSize is checked only when FieldType is exactly "Text" and a size is given: type
            // "Text" with size 0 fails, size 20000 passes, and a size sent without any FieldType
            // is not checked at all.
            When(x => x.FieldType != null, () => RuleFor(x => x.FieldSize).InclusiveBetween(1, 20000)
                .When(x => x.FieldSize.HasValue &&
                                   x.FieldType == "Text"));

            // CustomSql is checked only for the two SQL look-up types and only when it is sent;
            // null passes, while an empty or blank string fails.
            When(x => x.FieldType != null, () => RuleFor(x => x.CustomSql).NotEmpty().When(x => x.CustomSql != null &&
                                   (x.FieldType == "SQL Look Up" ||
                                   x.FieldType == "SQL Look Up Sub")));
        }
    }


    public class ContactCustomFieldPatchRequestValidator : CustomFieldPatchValidator<ralbeRio.Service.Entity.UI.CustomField.Contact.ContactCustomFieldPatchRequest> { }
    public class DefectCustomFieldPatchRequestValidator : CustomFieldPatchValidator<ralbeRio.Service.Entity.UI.CustomField.Defect.DefectCustomFieldPatchRequest> { }
    public class ProjectPlanCustomFieldPatchRequestValidator : CustomFieldPatchValidator<ralbeRio.Service.Entity.UI.CustomField.ProjectPlan.ProjectPlanCustomFieldPatchRequest> { }
    public class ProjectTaskCustomFieldPatchRequestValidator : CustomFieldPatchValidator<ralbeRio.Service.Entity.UI.CustomField.ProjectTask.ProjectTaskCustomFieldPatchRequest> { }
    public class ReleaseCustomFieldPatchRequestValidator : CustomFieldPatchValidator<ralbeRio.Service.Entity.UI.CustomField.Release.ReleaseCustomFieldPatchRequest> { }
    public class RequirementCustomFieldPatchRequestValidator : CustomFieldPatchValidator<ralbeRio.Service.Entity.UI.CustomField.Requirement.RequirementCustomFieldPatchRequest> { }
    public class TestCustomFieldPatchRequestValidator : CustomFieldPatchValidator<ralbeRio.Service.Entity.UI.CustomField.Test.TestCustomFieldPatchRequest> { }
    public class TestConfigurationCustomFieldPatchRequestValidator : CustomFieldPatchValidator<ralbeRio.Service.Entity.UI.CustomField.TestConfiguration.TestConfigurationCustomFieldPatchRequest> { }
    public class TestHostCustomFieldPatchRequestValidator : CustomFieldPatchValidator<ralbeRio.Service.Entity.UI.CustomField.TestHost.TestHostCustomFieldPatchRequest> { }
    public class TestScheduleCustomFieldPatchRequestValidator : CustomFieldPatchValidator<ralbeRio.Service.Entity.UI.CustomField.TestSchedule.TestScheduleCustomFieldPatchRequest> { }
    public class TestSetCustomFieldPatchRequestValidator : CustomFieldPatchValidator<ralbeRio.Service.Entity.UI.CustomField.TestSet.TestSetCustomFieldPatchRequest> { }

    public class ProjectCustomFieldPatchRequestValidator : CustomFieldPatchBaseValidator<ralbeRio.Service.Entity.UI.CustomField.Project.ProjectCustomFieldPatchRequest> { }
    public class DeptPersonCustomFieldPatchRequestValidator : CustomFieldPatchBaseValidator<ralbeRio.Service.Entity.UI.CustomField.DeptPerson.DeptPersonCustomFieldPatchRequest> { }
}
