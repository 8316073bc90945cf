/*
 * Accepts a lookup-by-name request only when FileName holds non-whitespace text, so null, "" and "
 * " are all rejected, alongside the base validator's rules.
 */
using ralbeRio.Service.Entity.ExploratoryTesting.Attachments.Test;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting.Attachments.Test
{
  public class ExploratoryTestAttachmentGetByNameRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestAttachmentGetByNameRequest>
  {
    #region Constructors

    public ExploratoryTestAttachmentGetByNameRequestValidator() : base()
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
