/*
 * Adds no rules of its own, so a request is judged only by whatever
 * EntityIdAndProjectSpecificDtoRequestBaseValidator defines.
 */
using ralbeRio.Service.Entity.ExploratoryTesting.Attachments.Test;

namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting.Attachments.Test
{
  public class ExploratoryTestAttachmentGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestAttachmentGetRequest>
  {
    #region Constructors

    public ExploratoryTestAttachmentGetRequestValidator() : base()
    {
    }
    #endregion Constructors
  }
}
