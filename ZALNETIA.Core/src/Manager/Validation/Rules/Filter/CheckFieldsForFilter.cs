/*
 * Checks the length of a filter's text fields with FluentValidation and reports all failures
 * together. Check clears this validator's rules, then adds a Length rule for Title, DataSource and
 * FilterType. Each rule is added only when ValidationHelper.CheckIfValidationNeeded returns true
 * for its property. Validate runs the rules added in this call, and the messages are joined with
 * "; " into one Exception. None of the rules requires a value, so null or empty fields pass; only
 * overlong text fails.
 */
using System;
using System.Linq;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;
using ServiceStack.FluentValidation;

namespace ZALNETIA.Core.Manager.Validation.Rules.Filter
{
    public class CheckFieldsForFilter : AbstractValidator<Common.Domain.Filter>, 
        IValidationRule<Common.Domain.Filter>
    {
        private const int TitleLength = 255;
        /// <summary>
        /// DataSource may hold up to 100 characters.
        /// </summary>
        private const int DataSourceLenght = 100;
        /// <summary>
        /// FilterType may hold up to 15 characters, so 16 fail.
        /// </summary>
        private const int FilterTypeLenght = 15;

        public void Check(Common.Domain.Filter newEntity, Common.Domain.Filter oldEntity)
        {
            if (newEntity == null) return;

            // Clearing first keeps rules added in earlier calls on this instance from running
            // again alongside this call's rules.
            ClearAllRules();

            CheckTitle(newEntity, oldEntity);
            CheckDataSource(newEntity, oldEntity);
            CheckFilterType(newEntity, oldEntity);

            var validationResult = Validate(newEntity);

            if (!validationResult.IsValid)
            {
                // For example, a 300-character Title together with a 20-character FilterType gives
                // one exception holding both messages.
                throw new Exception(string.Join("; ", validationResult.Errors.Select(x => x.ErrorMessage)));
            }
        }

        private void CheckTitle(Common.Domain.Filter newEntity, Common.Domain.Filter oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Title))
            {
                // WithName changes the name shown in the message, so a 256-character title is
                // reported under "Filter Name" with MaxLength 255 and TotalLength 256.
                RuleFor(x => x.Title)
                    .Length(0, TitleLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.")
                    .WithName("Filter Name");
            }
        }

        private void CheckDataSource(Common.Domain.Filter newEntity, Common.Domain.Filter oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.DataSource))
            {
                RuleFor(x => x.DataSource)
                    .Length(0, DataSourceLenght)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        private void CheckFilterType(Common.Domain.Filter newEntity, Common.Domain.Filter oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.FilterType))
            {
                RuleFor(x => x.FilterType)
                    .Length(0, FilterTypeLenght)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        /// <summary>
        /// The list of other new entities is ignored; only the single entity pair is checked.
        /// </summary>
        public void Check(Common.Domain.Filter newEntity, Common.Domain.Filter oldEntity, System.Collections.Generic.List<Common.Domain.Filter> newEntities)
        {
            Check(newEntity, oldEntity);
        }
    }
}
