/*
 * Adds two rules to the inherited project-specific checks for a team task board data request: the
 * entity code must be non-empty and pass the entity-code check, and the status must be non-empty.
 */
namespace ralbeRio.Service.Entity.Validation.UI.TeamTaskBoard
{
    using ralbeRio.Service.Entity.UI.TeamTaskBoard;
    using ralbeRio.Service.Entity.Validation.Common;
    using ralbeRio.Service.Entity.Validation.Common.Extensions;

    public class TeamTaskBoardDataGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TeamTaskBoardDataGetRequest>
    {
        private readonly string[] _validStatuses;

        public TeamTaskBoardDataGetRequestValidator()
        {
            // Each WithMessage replaces the text of the check just before it, so a failing code
            // such as X is reported quoted after the invalid-code message.
            RuleFor(x => x.EntityCode)
                .NotEmpty()
                .WithMessage(MessagesForValidators.EntityCodeMustNotBeEmpty, x => x.EntityCode)
                .ValidEntityCode()
                .WithMessage($"{MessagesForValidators.InvalidEntityCode} '{{0}}'", x => x.EntityCode);

            RuleFor(x => x.Status)
                .NotEmpty()
                .WithMessage("Status must not be empty.", x => x.Status);
        }
    }
}
