using ralbeRio.Service.Entity.UI.LinkedItem.Defect;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.Defect
{
    /// <summary>
    /// Validators for getting Defect that can be linked to entity
    /// </summary>
    /// <seealso cref="ProjectSpecificDtoRequestBaseValidator{DefectToBeLinkedGetRequest}" />
    public class DefectToBeLinkedGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<DefectToBeLinkedGetRequest>
    {
    }
}
