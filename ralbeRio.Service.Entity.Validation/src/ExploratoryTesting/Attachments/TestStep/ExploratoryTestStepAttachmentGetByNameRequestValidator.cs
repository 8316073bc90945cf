/*
 * Accepts a lookup only when TestId is greater than zero and FileName is not null, empty or
 * whitespace; for example, TestId 0 with FileName "a.png" fails on TestId alone.
 */
using ralbeRio.Service.Entity.ExploratoryTesting.Attachments.TestStep;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting.Attachments.TestStep
{
  public class ExploratoryTestStepAttachmentGetByNameRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestStepAttachmentGetByNameRequest>
  {
    #region Constructors

    public ExploratoryTestStepAttachmentGetByNameRequestValidator() : base()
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
