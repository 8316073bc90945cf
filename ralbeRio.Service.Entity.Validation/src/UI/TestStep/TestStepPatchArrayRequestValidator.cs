/*
 * Validates a batch patch request. After the entity id and project base rules, Items must be
 * non-null and non-empty, reported with the patch-item message, and each item is then checked by
 * TestStepPatchItemValidator.
 */
using System.Linq;
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.UI.TestStep;


namespace ralbeRio.Service.Entity.Validation.UI.TestStep
{
  public class TestStepPatchArrayRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestStepPatchArrayRequest>
  {
    public TestStepPatchArrayRequestValidator() : base()
    {
      RuleFor(x => x.Items)
        .Must((collection) =>
        {
          return collection != null && collection.Any();
        })
        .WithMessage(MessagesForValidators.TestStepPatchItemMessage);

      // The guard keeps item rules from running on an empty list, which already fails the rule
      // above.
      When((request) => request.Items != null && request.Items.Any(), () =>
      {
        RuleFor(request => request.Items)
          .SetCollectionValidator(new TestStepPatchItemValidator());
      });
    }
  }
}
