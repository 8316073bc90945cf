/*
 * Registers no rules of its own, so a request is checked only by what the inherited
 * EntityIdAndProjectSpecificDtoRequestBaseValidator constructor sets up.
 */
using System.Security.Claims;
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Defect;
using ralbeRio.Service.Entity.UI.File.Defect;
using ralbeRio.Service.Entity.Validation.Common;

// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.Validation.UI.File.Defect
{
    public class RequestDefectFileGetValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<DefectFileGetRequest>
    {
        public RequestDefectFileGetValidator()
        {
        }
    }
}
