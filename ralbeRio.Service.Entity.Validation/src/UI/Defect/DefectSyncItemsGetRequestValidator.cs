/*
 * Adds no rules; the empty constructor leaves validation entirely to its base validator.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Defect;
namespace ralbeRio.Service.Entity.Validation.UI.Defect
{
    public class DefectSyncItemsGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<DefectSyncItemsGetRequest>
    {
        public DefectSyncItemsGetRequestValidator()
        {
        }
    }
}
