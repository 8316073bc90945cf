/*
 * Reuses every bulk-update field unchanged as the contract for bulk copy requests.
 */
namespace ralbeRio.Service.Entity.BulkOperations.BaseRequests
{
    public class BulkCopyBaseRequest : BulkUpdateBaseRequest
    {
    }
}
