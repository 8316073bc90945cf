/*
 * The project-targeted update request, reused unchanged as the base for bulk copy-to-project
 * requests.
 */
namespace ralbeRio.Service.Entity.BulkOperations.BaseRequests
{
    public class BulkCopyToProjectBaseRequest : BulkUpdateProjectBaseRequest
    {
    }
}
