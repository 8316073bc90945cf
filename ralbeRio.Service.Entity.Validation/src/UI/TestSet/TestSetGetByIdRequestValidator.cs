/*
 * Validates a get-by-id test-set request solely through the rules inherited from its base
 * validator, adding none.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.TestSet;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.TestSet
{
	public class TestSetGetByIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestSetGetByIdRequest>
	{
		public TestSetGetByIdRequestValidator()
		{
		}
	}
}
