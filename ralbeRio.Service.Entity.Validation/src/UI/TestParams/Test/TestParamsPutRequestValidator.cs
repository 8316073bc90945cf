using ralbeRio.Service.Entity.UI.TestParams;
using ralbeRio.Service.Entity.UI.TestParams.Test;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.TestParams.Test
{
    /// <summary>
    /// Validators for <see cref="TestParamsPutRequest"/> 
    /// </summary>
    public class TestParamsPutRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestParamsPutRequest>
    {
        /// <summary>
        /// Initialize instance of <see cref="TestParamsPutRequestValidator"/>
        /// </summary>
        public TestParamsPutRequestValidator()
        {

        }
    }
}
