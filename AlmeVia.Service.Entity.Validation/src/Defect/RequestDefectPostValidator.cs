/*
 * Creates a defect, reusing all the write rules from DefectWriteValidator unchanged.
 */
using AlmeVia.Service.Entity.Defects;

namespace AlmeVia.Service.Entity.Validation.Defect
{
    public class RequestDefectPostValidator : DefectWriteValidator<RequestDefectPost>
    {
    }
}
