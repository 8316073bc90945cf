/*
 * Rejects a thumbnail request unless both FileName and TemporaryFileName contain non-whitespace
 * text, alongside any rules from the base validator; the two checks run independently.
 */
using ralbeRio.Service.Entity.UI.File.TemporaryFiles;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting.Attachments
{
  public class TemporaryFileThumbnailGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TemporaryFileThumbnailGetRequest>
  {
    #region Constructors

    public TemporaryFileThumbnailGetRequestValidator() : base()
    {
      RuleFor(
        x => x.FileName
      ).Must(
        NotNullOrWhitespace
      );

      RuleFor(
        x => x.TemporaryFileName
      ).Must(
        NotNullOrWhitespace
      );
    }
    #endregion Constructors
  }
}
