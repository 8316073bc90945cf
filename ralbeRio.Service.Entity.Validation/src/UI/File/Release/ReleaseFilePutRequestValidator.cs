/*
 * Checks a request that updates a Release file. The FileId must be positive, and the lengths of
 * Comments and FileName are bounded.
 */
#region Using Directives

using ServiceStack.FluentValidation;

using ralbeRio.Service.Entity.UI.File.Release;
using ralbeRio.Service.Entity.Validation.Common;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.File.Release
{
    /// <summary>
    /// Validate update Release file
    /// </summary>
    public class ReleaseFilePutRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ReleaseFilePutRequest>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ReleaseFilePutRequestValidator()
        {
            RuleFor(x => x.FileId).GreaterThan(0);
            RuleFor(t => t.Comments).Length(0, 8000);
            // FileName must be 1 to 255 characters, so an empty name fails with
            // FileNameFieldMessage.
            RuleFor(t => t.FileName).Length(1, 255).WithMessage(MessagesForValidators.FileNameFieldMessage);
        }
    }
}
