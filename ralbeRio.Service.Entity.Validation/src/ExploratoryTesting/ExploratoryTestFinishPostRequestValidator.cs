/*
 * Validates ExploratoryTestFinishPostRequest using only the rules its generic base validator
 * registers, since this constructor adds none.
 */
using ralbeRio.Service.Entity.ExploratoryTesting;

namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting
{
    public class ExploratoryTestFinishPostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestFinishPostRequest>
    {
        public ExploratoryTestFinishPostRequestValidator() { }
    }
}
