/*
 * The project-targeted update request, reused unchanged as the base for bulk move-to-project
 * requests.
 */
namespace ralbeRio.Service.Entity.BulkOperations.BaseRequests
{
    public class BulkMoveToProjectBaseRequest : BulkUpdateProjectBaseRequest
    {
    }
}
