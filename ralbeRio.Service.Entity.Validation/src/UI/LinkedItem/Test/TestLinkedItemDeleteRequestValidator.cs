using ralbeRio.Service.Entity.UI.LinkedItem.Test;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.Test
{
    /// <summary>
    /// Defines validation rules to verify the request to remove a Linked Item from Test and its dependencies
    /// </summary>
    public class TestLinkedItemDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestLinkedItemDeleteRequest>
    {
        /// <summary>
        /// Add validation rules to ValidationRule template
        /// </summary>
        public TestLinkedItemDeleteRequestValidator()
        {
            // Zero or negative link ids are rejected before the linked item and its dependencies
            // are removed.
            RuleFor(x => x.LinkId).GreaterThan(0);
        }
    }
}
