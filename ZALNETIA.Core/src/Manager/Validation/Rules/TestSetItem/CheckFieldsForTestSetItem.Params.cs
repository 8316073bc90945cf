using ServiceStack.FluentValidation;
using ServiceStack.Text;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestSetItem
{
    public partial class CheckFieldsForTestSetItem
    {
        /// <summary>
        /// The item parameters are stored as one JSON text, which may hold at most
        /// <see cref="TestSetItemParamsLength"/> characters.
        /// </summary>
        private void CheckTestSetItemParams(Common.Domain.TestSetItem newEntity, Common.Domain.TestSetItem oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.TestSetItemParams))
            {
                RuleFor(x => x.TestSetItemParams)
                    .Must(p => p == null || p.ToJson().Length <= TestSetItemParamsLength)
                    .WithMessage("'{PropertyName}' must be no longer than " + TestSetItemParamsLength + " characters, please try again.");
            }
        }
    }
}
