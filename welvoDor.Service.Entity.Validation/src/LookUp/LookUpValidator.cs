/*
 * Validates look-up loads and updates. Both need a non-null criteria object whose FieldLabelIDList
 * holds at least one entry, and an update also needs a NewLookUp with a non-empty Name.
 */
using ServiceStack.FluentValidation;
using welvoDor.Service.Entity.DTO.LookUp;
using welvoDor.Service.Entity.Validation.Common;

namespace welvoDor.Service.Entity.Validation.LookUp
{
    public class LookUps_LoadValidator : AuthenticationDataRequestValidator<LookUps_Load>
    {
        public LookUps_LoadValidator()
        {
            RuleFor(r => r.LookUpLoadCriteria).NotNull();
            RuleFor(r => r.LookUpLoadCriteria.FieldLabelIDList).NotNull();
            // Null passes here and is left to the NotNull rule, so an empty array is what this
            // rule catches.
            RuleFor(r => r.LookUpLoadCriteria.FieldLabelIDList).Must(f => f == null || f.Length > 0);
        }
    }

    public class LookUps_UpdateValidator : AuthenticationDataRequestValidator<LookUps_Update>
    {
        public LookUps_UpdateValidator()
        {
            RuleFor(r => r.LookUpLoadCriteria).NotNull();
            RuleFor(r => r.LookUpLoadCriteria.FieldLabelIDList).NotNull();
            RuleFor(r => r.LookUpLoadCriteria.FieldLabelIDList).Must(f => f == null || f.Length > 0);
            RuleFor(r => r.NewLookUp).NotNull();
            RuleFor(r => r.NewLookUp.Name).NotNull();
            RuleFor(r => r.NewLookUp.Name).NotEmpty();
        }
    }
}
