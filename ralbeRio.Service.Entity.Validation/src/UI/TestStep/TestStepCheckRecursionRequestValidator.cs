/*
 * Validates a recursion-check request. On top of the entity id and project base rules, Items must
 * be non-null and non-empty, reported with the add-step message, and only then is each item
 * checked by TestStepForCheckRecursionValidator.
 */
using System.Linq;
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.UI.TestStep;


namespace ralbeRio.Service.Entity.Validation.UI.TestStep
{
  public class TestStepCheckRecursionRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestStepCheckRecursionRequest>
  {
    public TestStepCheckRecursionRequestValidator() : base()
    {
      RuleFor(x => x.Items)
        .Must((collection) =>
        {
          return collection != null && collection.Any();
        })
        .WithMessage(MessagesForValidators.TestStepForAddMessage);

      // Item rules run only for a non-empty list, so an empty list reports just the message above.
      When((request) => request.Items != null && request.Items.Any(), () =>
      {
        RuleFor(request => request.Items)
          .SetCollectionValidator(new TestStepForCheckRecursionValidator());
      });
    }
  }
}
