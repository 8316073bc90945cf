#region Using Directives

using ralbeRio.Service.Entity.UI.File.ExploratoryTest;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.File.ExploratoryTest
{
    /// <summary>
    /// Validate get ExploratoryTest file
    /// </summary>
    public class ExploratoryTestFileGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestFileGetRequest>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ExploratoryTestFileGetRequestValidator()
        {
        }
    }
}
