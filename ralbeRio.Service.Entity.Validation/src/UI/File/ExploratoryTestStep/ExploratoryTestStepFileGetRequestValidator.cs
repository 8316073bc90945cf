#region Using Directives

using ralbeRio.Service.Entity.UI.File.ExploratoryTestStep;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.File.ExploratoryTestStep
{
    /// <summary>
    /// Validate get ExploratoryTestStep file
    /// </summary>
    public class ExploratoryTestStepFileGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestStepFileGetRequest>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ExploratoryTestStepFileGetRequestValidator()
        {
        }
    }
}
