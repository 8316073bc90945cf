/*
 * Requires TestId above zero and a non-empty FileNames list, and runs each listed name through a
 * NonEmptyStringValidator labelled "FileName".
 */
using ralbeRio.Service.Entity.ExploratoryTesting.Attachments.TestStep;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting.Attachments.TestStep
{
  public class ExploratoryTestStepAttachmentDeleteCollectionRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestStepAttachmentDeleteCollectionRequest>
  {
    #region Constructors

    public ExploratoryTestStepAttachmentDeleteCollectionRequestValidator() : base()
    {
      // A TestId of 0 or below fails.
      RuleFor(
        x => x.TestId
      ).GreaterThan(
        0
      );

      RuleFor(
        x => x.FileNames
      ).NotEmpty();

      // NotEmpty checks only that the list has items; this rule validates each item separately.
      RuleFor(
        x => x.FileNames
      ).SetCollectionValidator(
        new NonEmptyStringValidator("FileName")
      );
    }
    #endregion Constructors
  }
}
