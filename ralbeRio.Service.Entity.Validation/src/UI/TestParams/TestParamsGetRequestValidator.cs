using ralbeRio.Service.Entity.UI.TestParams.Test;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.TestParams
{
    /// <summary>
    /// Validators for <see cref="TestParamsGetRequest"/> 
    /// </summary>
    public class TestParamsGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestParamsGetRequest>
    {
        /// <summary>
        /// Initialize instance of <see cref="TestParamsGetRequestValidator"/>
        /// </summary>
        public TestParamsGetRequestValidator()
        {
        }
    }
}
