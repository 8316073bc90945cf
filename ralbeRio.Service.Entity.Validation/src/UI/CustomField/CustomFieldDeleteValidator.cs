/*
 * Adds no rules, so every delete request type gets exactly its base validator's checks.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.CustomField;

namespace ralbeRio.Service.Entity.Validation.UI.CustomField
{
    public class CustomFieldDeleteValidator<T> : EntityIdAndProjectSpecificDtoRequestBaseValidator<T>
      where T : CustomFieldDeleteRequestBase
    {
    }
}
