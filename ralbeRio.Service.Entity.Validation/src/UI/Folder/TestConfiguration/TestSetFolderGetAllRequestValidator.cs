/*
 * Validates the test set folder get-all request, although it sits in this namespace. It adds no
 * rules, so it relies entirely on its base validator.
 */
using ralbeRio.Service.Entity.UI.Folder.TestSet;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.TestConfiguration
{
    public class TestSetFolderGetAllRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestSetFolderGetAllRequest>
    {
        public TestSetFolderGetAllRequestValidator() : base()
        {
        }
    }
}
