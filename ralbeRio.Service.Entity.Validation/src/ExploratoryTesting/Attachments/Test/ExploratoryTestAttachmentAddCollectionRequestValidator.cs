/*
 * Validates a request that carries a batch of temporary files: the TemporaryFiles list must be
 * non-empty, and each entry must pass TemporaryFileValidator.
 */
using ralbeRio.Service.Entity.ExploratoryTesting.Attachments.Test;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting.Attachments.Test
{
  public class ExploratoryTestAttachmentAddCollectionRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestAttachmentAddCollectionRequest>
  {
    #region Constructors

    public ExploratoryTestAttachmentAddCollectionRequestValidator() : base()
    {
      RuleFor(
        x => x.TemporaryFiles
      ).NotEmpty();

      // NotEmpty only checks that the list has items; this rule runs TemporaryFileValidator on
      // each item separately.
      RuleFor(
        x => x.TemporaryFiles
      ).SetCollectionValidator(
        new TemporaryFileValidator()
      );
    }
    #endregion Constructors
  }
}
