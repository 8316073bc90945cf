/*
 * Checks a request that creates a Release file by bounding the lengths of Comments and FileName,
 * on top of the base validator's rules.
 */
#region Using Directives

using ServiceStack.FluentValidation;

using ralbeRio.Service.Entity.UI.File.Release;
using ralbeRio.Service.Entity.Validation.Common;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.File.Release
{
    /// <summary>
    /// Validate create Release file
    /// </summary>
    public class ReleaseFilePostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ReleaseFilePostRequest>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ReleaseFilePostRequestValidator()
        {
            // Comments may be empty, but an 8001-character value fails.
            RuleFor(t => t.Comments).Length(0, 8000);
            // A FileName of 0 or 256 characters fails with FileNameFieldMessage, while 1 to 255
            // characters passes.
            RuleFor(t => t.FileName).Length(1, 255).WithMessage(MessagesForValidators.FileNameFieldMessage);
        }
    }
}
