/*
 * Checks a request for a defect's linked items: besides the base entity and project rules, it
 * rejects negative paging values and lets either value be left out.
 */
using ralbeRio.Service.Entity.UI.LinkedItem.Defect;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem
{
    /// <summary>
    /// Defines validation rules to verify Get UI/DefectLinkedItems Request fields
    /// </summary>
    public class DefectLinkedItemGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<DefectLinkedItemGetRequest>
    {
        public DefectLinkedItemGetRequestValidator()
        {
            // A null Limit skips the rule; 0 passes and -1 fails, and Offset below works the same
            // way.
            RuleFor(t => t.Limit).GreaterThanOrEqualTo(0).When(t => t.Limit.HasValue);
            RuleFor(t => t.Offset).GreaterThanOrEqualTo(0).When(t => t.Offset.HasValue);
        }
    }
}
