/*
 * Validates combobox get requests: the filter id and folder id are optional, and either one, when
 * supplied, must be zero or more.
 */
using ralbeRio.Service.Entity.UI.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Test
{
    public class TestComboboxGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestComboboxGetRequest>
    {
        public TestComboboxGetRequestValidator()
        {
	        RuleFor(x => x.FilterId).GreaterThanOrEqualTo(0).When(t => t.FilterId.HasValue);
	        RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0).When(t => t.FolderId.HasValue);
        }
    }
}
