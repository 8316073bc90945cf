/*
 * Requires both FileName and TemporaryFileName on the request to hold non-whitespace text. Each
 * failure is reported with the shared non-empty-string message, filled with that field's name.
 */
using ralbeRio.Service.Entity.ExploratoryTesting.Attachments.Test;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting.Attachments.Test
{
  using ServiceStack.FluentValidation;

  public class ExploratoryTestAttachmentPostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestAttachmentPostRequest>
  {
    #region Constructors

    public ExploratoryTestAttachmentPostRequestValidator() : base()
    {
      // The formatter ignores the request and returns the literal field name. WithMessage supplies
      // that name as the format argument to NonEmptyStringFieldMessage.
      string validatorFormatter(ExploratoryTestAttachmentPostRequest x) => "FileName";

      RuleFor(
        x => x.FileName      
      ).Must(
        NotNullOrWhitespace      
      ).WithMessage(
        MessagesForValidators.NonEmptyStringFieldMessage, validatorFormatter
      );

      string validatorFormatter1(ExploratoryTestAttachmentPostRequest x) => "TemporaryFileName";
      
      // Reports a failure independently of the FileName rule, so a request with both names blank
      // yields two messages.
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
