/*
 * Requires the request's single FileName to contain non-whitespace text, so null, empty or blank
 * names fail; any other rules come from the base validator.
 */
using ralbeRio.Service.Entity.ExploratoryTesting.Attachments.Test;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting.Attachments.Test
{
  public class ExploratoryTestAttachmentDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestAttachmentDeleteRequest>
  {
    #region Constructors

    public ExploratoryTestAttachmentDeleteRequestValidator() : base()
    {
      RuleFor(
        x => x.FileName
      ).Must(
        NotNullOrWhitespace
      );
    }
    #endregion Constructors
  }
}
