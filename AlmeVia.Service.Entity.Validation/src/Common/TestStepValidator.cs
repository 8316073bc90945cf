/*
 * Validates V1 test steps. Seq must be positive, and a given Step must hold 1 to 1048576
 * characters, so an empty Step fails.
 */
using ServiceStack.FluentValidation;
using AlmeVia.Service.Entity.Tests.V1;
using AlmeVia.Service.Entity.Validation.Common;

namespace AlmeVia.Service.Entity.Validation.Common
{
    internal class TestStepValidator : AbstractValidator<RequestTestStep>
    {        
        private const int VarcharmaxLength = 1048576;        

        public TestStepValidator()
        {
            RuleFor(x => x.Seq).GreaterThan(0);
            RuleFor(x => x.Step).Length(1, VarcharmaxLength);
            // ExpectedResult may be empty, up to the same 1048576-character cap.
            RuleFor(x => x.ExpectedResult).Length(0, VarcharmaxLength);           
        }
    }
}
