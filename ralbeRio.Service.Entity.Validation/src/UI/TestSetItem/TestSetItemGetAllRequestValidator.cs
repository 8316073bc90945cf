/*
 * Registers no rules of its own, so a TestSetItemGetAllRequest is checked only by its
 * project-specific base validator.
 */
using ralbeRio.Service.Entity.UI.TestSetItem;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;


namespace ralbeRio.Service.Entity.Validation.UI.TestSetItem
{
    public class TestSetItemGetAllRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestSetItemGetAllRequest>
    {
        public TestSetItemGetAllRequestValidator()
        {
        }
    }
}
