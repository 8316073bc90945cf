using ralbeRio.Service.Entity.UI.TestParams;
using ralbeRio.Service.Entity.UI.TestParams.TestSet;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.TestParams.TestSet
{
    /// <summary>
    /// Validators for <see cref="TestSetParamsPutRequest"/> 
    /// </summary>
    public class TestSetParamsPutRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestSetParamsPutRequest>
    {
        /// <summary>
        /// Initialize instance of <see cref="TestSetParamsPutRequestValidator"/>
        /// </summary>
        public TestSetParamsPutRequestValidator()
        {

        }
    }
}
