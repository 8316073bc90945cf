/*
 * Its only own rule is that TestId must exceed zero, so a request with TestId 0 or -1 fails; any
 * other checks come from the base validator.
 */
using ralbeRio.Service.Entity.ExploratoryTesting.Attachments.TestStep;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting.Attachments.TestStep
{
  public class ExploratoryTestStepAttachmentGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestStepAttachmentGetRequest>
  {
    #region Constructors

    public ExploratoryTestStepAttachmentGetRequestValidator() : base()
    {
      RuleFor(
        x => x.TestId
      ).GreaterThan(
        0
      );
    }
    #endregion Constructors
  }
}
