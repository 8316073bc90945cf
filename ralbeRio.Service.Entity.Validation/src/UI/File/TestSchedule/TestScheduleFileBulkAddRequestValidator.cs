/*
 * Checks a bulk file-add request on top of the base validator's rules. Files must contain at least
 * one entry, and each entry is then checked by FileForAddValidator.
 */
using ralbeRio.Service.Entity.UI.File.TestSchedule;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestSchedule
{
    /// <summary>
    /// Validator for <see cref="TestScheduleFileBulkAddRequest"/>.
    /// </summary>
    public class TestScheduleFileBulkAddRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestScheduleFileBulkAddRequest>
    {
        /// <summary>
        /// Implements the <see cref="TestScheduleFileBulkAddRequestValidator"/> class.
        /// </summary>
        public TestScheduleFileBulkAddRequestValidator()
        {
            // A null Files collection fails here, and so does an empty one.
            RuleFor(x => x.Files)
                .NotEmpty();

            // Runs FileForAddValidator on each element, so a single invalid entry rejects the
            // request.
            RuleFor(x => x.Files)
                .SetCollectionValidator(new FileForAddValidator());
        }
    }
}
