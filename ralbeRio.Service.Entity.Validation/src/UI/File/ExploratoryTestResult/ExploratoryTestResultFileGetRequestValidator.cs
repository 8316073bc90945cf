#region Using Directives

using ralbeRio.Service.Entity.UI.File.ExploratoryTestResult;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.File.ExploratoryTestResult
{
    /// <summary>
    /// Validate get ExploratoryTestResult file
    /// </summary>
    public class ExploratoryTestResultFileGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestResultFileGetRequest>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ExploratoryTestResultFileGetRequestValidator()
        {
        }
    }
}
