/*
 * Registers no rules here, so test delete requests receive only the inherited entity-id and
 * project checks.
 */
using ralbeRio.Service.Entity.UI.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Test
{
    public class TestDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestDeleteRequest>
    {
        public TestDeleteRequestValidator()
        {
        }
    }
}
