/*
 * Validates bulk-delete requests using only the inherited ID and project rules, adding no checks
 * of its own.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequests
{
   using ralbeRio.Service.Entity.BulkOperations.BaseRequests;

   public class BulkDeleteBaseRequestValidator<TRequest> : IdsAndProjectSpecificDtoRequestBaseValidator<TRequest>
      where TRequest : BulkDeleteBaseRequest
   {
   }
}
