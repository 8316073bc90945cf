/*
 * Combines the base validator's rules with every error from a CustomFieldPatchBaseValidator run
 * against the same request.
 */
using ServiceStack.FluentValidation;
using ServiceStack.FluentValidation.Internal;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.CustomField;

namespace ralbeRio.Service.Entity.Validation.UI.CustomField
{
    public class CustomFieldPatchValidator<T> : EntityIdAndProjectSpecificDtoRequestBaseValidator<T>
      where T : CustomFieldPatchRequestBase, IProjectSpecificDto
    {
        public CustomFieldPatchValidator()
        {
            // A new CustomFieldPatchBaseValidator is built on each validation, and its error list
            // becomes this rule's failures.
            AddRule(  new DelegateValidator<T>(  x => new CustomFieldPatchBaseValidator<T>().Validate( x ).Errors ) );
        }
    }
}
