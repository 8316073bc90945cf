/*
 * Adds nothing to ProjectSpecificDtoRequestBaseValidator, so a temporary file upload is checked
 * only by that base class's rules; unlike the other validators here, it does not derive from the
 * entity-id base class.
 */
using System.Security.Claims;
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.File.TemporaryFiles;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.UI.File;

// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.Validation.UI.File.Defect
{
    public class TemporaryFilePostRequestValidator : ProjectSpecificDtoRequestBaseValidator<TemporaryFilePostRequest>
    {
        public TemporaryFilePostRequestValidator() 
        {
        }
    }
}
