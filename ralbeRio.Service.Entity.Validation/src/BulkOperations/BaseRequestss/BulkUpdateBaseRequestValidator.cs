/*
 * Validates bulk-update requests: besides the inherited ID and project rules, it requires at least
 * one entry in the Rules collection.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequestss
{
   using System.Linq;
   using ralbeRio.Service.Entity.BulkOperations.BaseRequests;
   using Validation.Common;
   using ServiceStack.FluentValidation;

   public class BulkUpdateBaseRequestValidator<TRequest> : IdsAndProjectSpecificDtoRequestBaseValidator<TRequest>
      where TRequest : BulkUpdateBaseRequest
   {
      public BulkUpdateBaseRequestValidator()
      {
         // The null test runs before Any(), so a missing Rules collection fails the rule instead
         // of throwing; an empty array fails too.
         RuleFor(x => x.Rules)
            .Must(collection => collection != null && collection.Any()).WithMessage(MessagesForValidators.RulesArrayMessage);
      }
   }
}
