/*
 * Validates EditPagingConfirmationPatchRequest using only the rules inherited from
 * ProjectSpecificDtoRequestBaseValidator; the constructor adds none.
 */
using ralbeRio.Service.Entity.UI.Config;

namespace ralbeRio.Service.Entity.Validation.UI.Config
{
    public class EditPagingConfirmationPatchRequestValidator : ProjectSpecificDtoRequestBaseValidator<EditPagingConfirmationPatchRequest>
    {
        public EditPagingConfirmationPatchRequestValidator()
        {
        }
    }
}
