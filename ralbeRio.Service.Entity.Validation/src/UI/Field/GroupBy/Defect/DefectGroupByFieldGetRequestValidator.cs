/*
 * Adds no rules of its own, so a DefectGroupByFieldGetRequest gets only the checks inherited from
 * ProjectSpecificDtoRequestBaseValidator.
 */
using ralbeRio.Service.Entity.UI.Field.GroupBy.Defect;

namespace ralbeRio.Service.Entity.Validation.UI.Field.GroupBy.Defect
{
    public class DefectGroupByFieldGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<DefectGroupByFieldGetRequest>
    {        
        public DefectGroupByFieldGetRequestValidator()
        {
        }
    }
}
