/*
 * Checks one temporary file entry. Both names must hold non-whitespace text, and each failure is
 * reported through the shared non-empty-string message filled with that field's name.
 */
using ralbeRio.Service.Entity.ExploratoryTesting.Attachments;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting.Attachments
{
  public class TemporaryFileValidator : BaseValidator<TemporaryFile>
  {
    #region Constructors
    public TemporaryFileValidator() : base()
    {
      // Returns a fixed label rather than the property value, so the message still names the field
      // when FileName is null or blank.
      string validatorFormatter(TemporaryFile x) => "FileName";

      RuleFor(
        x => x.FileName
      ).Must(
        NotNullOrWhitespace
      ).WithMessage(
        MessagesForValidators.NonEmptyStringFieldMessage, validatorFormatter
      );

      string validatorFormatter1(TemporaryFile x) => "TemporaryFileName";

      RuleFor(
        x => x.TemporaryFileName
      ).Must(
        NotNullOrWhitespace
        ).WithMessage(
          MessagesForValidators.NonEmptyStringFieldMessage, validatorFormatter1
      );
    }
    #endregion Constructors
  }
}
