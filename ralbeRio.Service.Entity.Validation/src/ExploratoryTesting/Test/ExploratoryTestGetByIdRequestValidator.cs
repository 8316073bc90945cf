using ralbeRio.Service.Entity.ExploratoryTesting.Test;

namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting.Test
{
    /// <summary>
    /// No extra rules; the entity id and project checks come from the base class.
    /// </summary>
    public class ExploratoryTestGetByIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestGetByIdRequest>
    {
        public ExploratoryTestGetByIdRequestValidator() { }
    }
}
