/*
 * Empty generic request types, one per bulk operation kind, each deriving from the matching bulk
 * base request and adding no members. The service files close them over an entity and pass them as
 * type arguments to CommonBulkOperationsService in place of entity-specific requests.
 */
using ZALNETIA.Common.Contracts;
using ralbeRio.Service.Entity.BulkOperations.BaseRequests;

namespace ralbeRio.Service.BulkOperations.NoRequest
{
    /// <summary>
    /// The type parameter is used only in the constraint, so each closed form such as
    /// NoUpdateRequest&lt;TestRun&gt; is a separate type per entity.
    /// </summary>
    public class NoUpdateRequest<TDomainEntity> : BulkUpdateBaseRequest where TDomainEntity : class, IEntity, IIdentifiableEntity<int>, new() { }
    public class NoCopyRequest<TDomainEntity> : BulkCopyBaseRequest where TDomainEntity : class, IEntity, IIdentifiableEntity<int>, new() { }
    public class NoCopyToProjectRequest<TDomainEntity> : BulkCopyToProjectBaseRequest where TDomainEntity : class, IEntity, IIdentifiableEntity<int>, new() { }
    public class NoDeleteRequest<TDomainEntity> : BulkDeleteBaseRequest where TDomainEntity : class, IEntity, IIdentifiableEntity<int>, new() { }
    public class NoMoveToProjectRequest<TDomainEntity> : BulkMoveToProjectBaseRequest where TDomainEntity : class, IEntity, IIdentifiableEntity<int>, new() { }
}
