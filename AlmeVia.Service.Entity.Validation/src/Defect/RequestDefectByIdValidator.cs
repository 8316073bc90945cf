/*
 * Checks by-id defect requests only through inherited identity and project-specific rules.
 */
using AlmeVia.Service.Entity.Defects;

namespace AlmeVia.Service.Entity.Validation.Defect
{
    public class RequestDefectByIdValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestDefectById>
    {
        public RequestDefectByIdValidator()
        {
        }
    }
}
