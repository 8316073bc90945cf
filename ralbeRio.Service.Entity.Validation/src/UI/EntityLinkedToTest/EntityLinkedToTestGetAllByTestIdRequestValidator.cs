/*
 * Adds no rules of its own, so requests for entities linked to a test get only the
 * project-specific base checks.
 */
using ralbeRio.Service.Entity.UI.EntityLinkedToTest;

namespace ralbeRio.Service.Entity.Validation.UI.EntityLinkedToTest
{
	/// <summary>
	/// Validator for UI DTO 'EntityLinkedToTestGetAllByTestIdRequest'
	/// </summary>
	public class EntityLinkedToTestGetAllByTestIdRequestValidator : ProjectSpecificDtoRequestBaseValidator<EntityLinkedToTestGetAllByTestIdRequest>
    {
		public EntityLinkedToTestGetAllByTestIdRequestValidator()
		{ }
    }
}
