using ServiceStack.FluentValidation;
using ServiceStack.Text;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestSet
{
    public partial class CheckFieldsForTestSet
    {
        /// <summary>
        /// The parameter definitions are stored as one JSON text, which may hold at most
        /// <see cref="TestSetParamsLength"/> characters.
        /// </summary>
        private void CheckTestSetParams(Common.Domain.TestSet newEntity, Common.Domain.TestSet oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.TestSetParams))
            {
                RuleFor(x => x.TestSetParams)
                    .Must(p => p == null || p.ToJson().Length <= TestSetParamsLength)
                    .WithMessage("'{PropertyName}' must be no longer than " + TestSetParamsLength + " characters, please try again.");
            }
        }
    }
}
