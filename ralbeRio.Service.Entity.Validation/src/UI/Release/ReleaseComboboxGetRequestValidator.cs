/*
 * Validates a release combobox request using only the project rules registered by its base
 * validator.
 */
using ralbeRio.Service.Entity.UI.Release;


namespace ralbeRio.Service.Entity.Validation.UI.Release
{
    /// <summary>
    /// Validation of <see cref="ReleaseComboboxGetRequest"/>
    /// </summary>
    public class ReleaseComboboxGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<ReleaseComboboxGetRequest>
    {
        /// <summary>
        /// Adds no rules of its own.
        /// </summary>
        public ReleaseComboboxGetRequestValidator() : base()
        {
            
        }
    }
}
