using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Common.Interfaces
{
    /// <summary>
    /// DTO specific to requests that delete an existing entity, addressed by its Id; such requests return no body
    /// </summary>
    /// <typeparam name="TId">The type used to identify the entity that is being deleted</typeparam>
    public interface IRequestDelete<TId> : IRequestById<TId>, IReturnVoid
    {
    }
}
