/*
 * Validates the test folder get-all request. It adds no rules, so it relies entirely on its base
 * validator.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Folder.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.Test
{
    public class TestFolderGetAllRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestFolderGetAllRequest>
    {
        public TestFolderGetAllRequestValidator() : base()
        {
        }
    }
}
