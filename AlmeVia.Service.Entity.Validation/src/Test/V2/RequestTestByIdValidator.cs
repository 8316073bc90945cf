/*
 * Validates a fetch-test-by-id request using only its inherited base rules.
 */
using AlmeVia.Service.Entity.Tests.V2;

namespace AlmeVia.Service.Entity.Validation.Test.V2
{
	public class RequestTestByIdValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestTestByIdV2>
	{
	}
}
