/*
 * Checks the entity code of a team task board listing config request with the injected entity code
 * validator, which is called for each non-blank code.
 */
using ralbeRio.Service.Entity.UI.TeamTaskBoard;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;


namespace ralbeRio.Service.Entity.Validation.UI.TeamTaskBoard
{
    public class TeamTaskBoardListingConfigGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TeamTaskBoardListingConfigGetRequest>
    {
        public TeamTaskBoardListingConfigGetRequestValidator(IEntityCodeValidator entityCodeValidator)
        {
            // Null or whitespace codes bypass the check, so the field stays optional. A failing
            // code is placed into the error message.
            When(x => !string.IsNullOrWhiteSpace(x.EntityCode), () =>
            {
                RuleFor(x => x.EntityCode)
                    .Must(entityCodeValidator.ValidEntityCode)
                    .WithMessage(MessagesForValidators.EntityCodeMessage, x => x.EntityCode);
            });
        }
    }
}
