/*
 * Requires the request's FileNames list to be non-empty and runs each listed name through a
 * NonEmptyStringValidator labelled "FileName", alongside the base validator's rules.
 */
using ralbeRio.Service.Entity.ExploratoryTesting.Attachments.Test;
namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting.Attachments.Test
{
  using ServiceStack.FluentValidation;

  public class ExploratoryTestAttachmentDeleteCollectionRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestAttachmentDeleteCollectionRequest>
  {
    #region Constructors

    public ExploratoryTestAttachmentDeleteCollectionRequestValidator() : base()
    {
      RuleFor(
        x => x.FileNames
      ).NotEmpty();

      // NotEmpty above checks only that the list has items; this rule validates every element on
      // its own.
      RuleFor(
        x => x.FileNames
      ).SetCollectionValidator(
        new NonEmptyStringValidator("FileName")
      );
    }
    #endregion Constructors
  }
}
