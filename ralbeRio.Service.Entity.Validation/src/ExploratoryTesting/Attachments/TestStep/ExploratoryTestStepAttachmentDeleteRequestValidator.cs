/*
 * Requires TestId greater than zero and a FileName with non-whitespace text. Both rules run
 * independently, so a request failing both reports two errors.
 */
using ralbeRio.Service.Entity.ExploratoryTesting.Attachments.TestStep;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting.Attachments.TestStep
{
  public class ExploratoryTestStepAttachmentDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestStepAttachmentDeleteRequest>
  {
    #region Constructors

    public ExploratoryTestStepAttachmentDeleteRequestValidator() : base()
    {
      RuleFor(
        x => x.TestId
      ).GreaterThan(
        0
      );

      RuleFor(
        x => x.FileName
      ).Must(
        NotNullOrWhitespace
      );
    }
    #endregion Constructors
  }
}
