/*
 * Validates the defect requests: add, delete, status lookup, criteria load, single load and
 * update. Each class extends AuthenticationDataRequestValidator and declares its rules in its
 * constructor. Adding and criteria loading need both a project id and a folder id. Single loads
 * and updates check only the identifier or the object they carry.
 */
using ServiceStack.FluentValidation;
using welvoDor.Service.Entity.DTO.Defect;
using welvoDor.Service.Entity.Validation.Common;

namespace welvoDor.Service.Entity.Validation.Defect
{
    public class Bugs_AddValidator : AuthenticationDataRequestValidator<Bugs_Add>
    {
        public Bugs_AddValidator()
        {
            RuleFor(r => r.ProjectId).NotEmpty();
            RuleFor(r => r.FolderId).NotEmpty();
        }
    }

    public class Bugs_DeleteValidator : AuthenticationDataRequestValidator<Bugs_Delete>
    {
        public Bugs_DeleteValidator()
        {
            RuleFor(r => r.DefectIds).NotNull();
            // Null passes here, so NotNull alone reports a missing array, while an empty array
            // fails here; either case gives exactly one error.
            RuleFor(r => r.DefectIds).Must(t => t == null || t.Length > 0);
        }
    }

    public class Bugs_GetStatusesValidator : AuthenticationDataRequestValidator<Bugs_GetStatuses>
    {
        public Bugs_GetStatusesValidator()
        {
            RuleFor(r => r.ProjectId).NotEmpty();
            RuleFor(r => r.DefectIds).NotNull();
            RuleFor(r => r.DefectIds).Must(t => t == null || t.Length > 0);
        }
    }

    public class Bugs_LoadByCriteriaValidator : AuthenticationDataRequestValidator<Bugs_LoadByCriteria>
    {
        public Bugs_LoadByCriteriaValidator()
        {
            RuleFor(r => r.DefectFilterSettings).NotNull();
            // FolderId and ProjectId are read from the filter settings object, not from the
            // request itself.
            RuleFor(r => r.DefectFilterSettings.FolderId).NotEmpty();
            RuleFor(r => r.DefectFilterSettings.ProjectId).NotEmpty();
        }
    }

    public class Bugs_LoadValidator : AuthenticationDataRequestValidator<Bugs_Load>
    {
        public Bugs_LoadValidator()
        {
            RuleFor(r => r.DefectId).NotEmpty();
        }
    }

    public class Bugs_UpdateValidator : AuthenticationDataRequestValidator<Bugs_Update>
    {
        public Bugs_UpdateValidator()
        {
            RuleFor(r => r.Defect).NotNull();
        }
    }
}
