using ralbeRio.Service.Entity.UI.LinkedItem.Defect;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem
{
    /// <summary>
    /// Defines validation rules to verify the request to remove a Linked Item from Defect and its dependencies
    /// </summary>
    public class DefectLinkedItemDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<DefectLinkedItemDeleteRequest>
    {
        /// <summary>
        /// Add validation rules to ValidationRule template
        /// </summary>
        public DefectLinkedItemDeleteRequestValidator()
        {
            // The link id must be positive; zero or negative values fail before the link is
            // removed.
            RuleFor(x => x.LinkId).GreaterThan(0);
        }
    }
}
