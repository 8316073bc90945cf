/*
 * Validates a request that posts several steps at once. Items must hold at least one entry,
 * reported with the add-step message, and each entry is then checked by TestStepForAddValidator.
 */
using System.Linq;

using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.UI.TestStep;


namespace ralbeRio.Service.Entity.Validation.UI.TestStep
{
  public class TestStepPostCollectionRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestStepPostCollectionRequest>
  {
    public TestStepPostCollectionRequestValidator()
      : base()
    {
      RuleFor(x => x.Items)
        .Must((collection) =>
        {
          return collection != null && collection.Any();
        })
        .WithMessage(MessagesForValidators.TestStepForAddMessage);

      // Item rules run only for a non-empty list, so an empty one reports just the message above.
      When((request) => request.Items != null && request.Items.Any(), () =>
      {
        RuleFor(request => request.Items)
          .SetCollectionValidator(new TestStepForAddValidator());
      });
    }
  }
}
