/*
 * Validates a batch-add request: TestId must be greater than zero, and TemporaryFiles must be
 * non-empty, with every entry passing TemporaryFileValidator.
 */
using ralbeRio.Service.Entity.ExploratoryTesting.Attachments.TestStep;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting.Attachments.TestStep
{
  public class ExploratoryTestStepAttachmentAddCollectionRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestStepAttachmentAddCollectionRequest>
  {
    #region Constructors

    public ExploratoryTestStepAttachmentAddCollectionRequestValidator() : base()
    {
      // Zero and negative TestId values fail this check.
      RuleFor(
        x => x.TestId
      ).GreaterThan(
        0
      );

      // An empty list fails here; the collection rule below checks only the items that are
      // present.
      RuleFor(
        x => x.TemporaryFiles
      ).NotEmpty();

      RuleFor(
        x => x.TemporaryFiles
      ).SetCollectionValidator(
        new TemporaryFileValidator()
      );
    }
    #endregion Constructors
  }
}
