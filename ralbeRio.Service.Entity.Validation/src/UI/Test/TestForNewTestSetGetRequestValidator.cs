/*
 * Validates the request that lists tests for a new test set. Ids must not go below their floors,
 * and the three text fields are checked only when they hold non-whitespace text.
 */
using ralbeRio.Service.Entity.UI.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Test
{
    using ralbeRio.Service.Entity.Validation.Common;
    using ralbeRio.Service.Entity.Validation.Common.Interfaces;

    internal class TestForNewTestSetGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestForNewTestSetGetRequest>
    {
        #region Properties
        /// <summary>
        /// The ReleaseType rule reads this only when a request is validated, so it must be assigned
        /// before any request with a non-blank ReleaseType is checked.
        /// </summary>
        public IReleaseTypeValidator releaseTypeValidator { get; set; }
        #endregion

        #region Constructor
        public TestForNewTestSetGetRequestValidator()
        {
            RuleFor(x => x.FilterId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);
            // Unlike the other ids, -1 is accepted here; -2 fails.
            RuleFor(x => x.ReleaseId).GreaterThanOrEqualTo(-1);

            RuleFor(t => t.ReleaseType).Must(x => releaseTypeValidator.ValidReleaseType(x)).When(t => NotNullOrWhitespace(t.ReleaseType))
                .WithMessage($"{MessagesForValidators.InvalidReleaseTypeFieldMessage} '{{0}}'", x => x.ReleaseType);
            // Letters, digits and whitespace only, so "Ids" passes and "Ids;" fails.
            RuleFor(x => x.SearchWhere).Matches(@"^[a-zA-Z0-9\s]+$").When(t => NotNullOrWhitespace(t.SearchWhere))
                .WithMessage($"{MessagesForValidators.SearchWhereFieldMessage} '{{0}}'.", x => x.SearchWhere);
            // Applies only when SearchWhere equals "Ids" exactly, with case counted. Then " 3, 17
            // ,4 " passes, while "3,,4" and "3.5" fail.
            RuleFor(x => x.SearchWhat).Matches(@"^\s*\d+(\s*\,\s*\d+)*\s*$").When(t => NotNullOrWhitespace(t.SearchWhat) && t.SearchWhere == "Ids").WithMessage(MessagesForValidators.SearchIdsMustBeIntegers);

        }
        #endregion
    }
}
