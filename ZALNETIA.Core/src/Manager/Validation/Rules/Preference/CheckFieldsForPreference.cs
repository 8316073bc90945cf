/*
 * Builds a FluentValidation rule set on each Check call. It adds one rule for each of Code,
 * AppCode, UserId and ProjectId that ValidationHelper.CheckIfValidationNeeded selects, validates
 * the new entity, and turns all failures into a single exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Manager.Validation.Rules.ValidationEntity;
using ServiceStack.FluentValidation;

namespace ZALNETIA.Core.Manager.Validation.Rules.Preference
{
    /// <summary>
    /// Validates a preference on create or update against the required columns of dbo.Preferences
    /// (AppCode, Code, UserId, ProjId). Rules are rebuilt on every call and only for the fields that
    /// changed, so one instance keeps no state between entities.
    /// </summary>
    public class CheckFieldsForPreference : AbstractValidator<Common.Domain.Preference>, IValidationRule<Common.Domain.Preference>
    {
        private readonly ILorbevelRequestContext _context;

        public CheckFieldsForPreference(ILorbevelRequestContext context)
        {
            _context = context;
        }

        public void Check(Common.Domain.Preference newEntity, Common.Domain.Preference oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // AbstractValidator keeps every rule added through RuleFor, so the rules are cleared
            // first. Without this, each call would stack its rules on top of those left by earlier
            // entities.
            ClearAllRules();
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Code))
            {
                // A null, empty or whitespace-only Code fails; any other text passes.
                RuleFor(x => x.Code)
                    .Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage(Constants.ValidationErrorRequired);
            }
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.AppCode))
            {
                RuleFor(x => x.AppCode)
                    .Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage(Constants.ValidationErrorRequired);
            }
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.UserId))
            {
                // Zero is accepted; only negative values fail.
                RuleFor(x => x.UserId)
                    .GreaterThanOrEqualTo(0)
                    .WithMessage(Constants.ValidationErrorNonNegative);
            }
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ProjectId))
            {
                RuleFor(x => x.ProjectId)
                    .GreaterThanOrEqualTo(0)
                    .WithMessage(Constants.ValidationErrorNonNegative);
            }

            var result = Validate(newEntity);
            if (!result.IsValid)
            {
                // The messages are joined with "; " in rule order. For example, a blank Code
                // together with a UserId of -1 gives the required message followed by the
                // non-negative one.
                throw new Exception(string.Join("; ", result.Errors.Select(x => x.ErrorMessage)));
            }
        }

        /// <summary>
        /// The batch overload ignores the other new entities and checks this one on its own.
        /// </summary>
        public void Check(Common.Domain.Preference newEntity, Common.Domain.Preference oldEntity, List<Common.Domain.Preference> newEntities)
        {
            Check(newEntity, oldEntity);
        }
    }
}
