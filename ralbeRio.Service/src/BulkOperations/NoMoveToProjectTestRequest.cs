using ralbeRio.Service.BulkOperations.NoRequest;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.BulkOperations
{
    /// <summary>
    /// Placeholder move-to-project request of TestBulkOperationsService (tests are copied, not moved).
    /// </summary>
    public class NoMoveToProjectTestRequest : NoMoveToProjectRequest<Test> { }
}
