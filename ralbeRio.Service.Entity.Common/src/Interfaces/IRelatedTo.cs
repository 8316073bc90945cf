namespace ralbeRio.Service.Entity.Common.Interfaces
{
    /// <summary>
    /// Ties a request or response DTO (or a service) to the domain entity it works on, so that
    /// generic services can only be closed over DTOs of the same entity.
    /// </summary>
    /// <typeparam name="TDomainEntity">The domain entity the DTO belongs to</typeparam>
    public interface IRelatedTo<TDomainEntity>
    {
    }
}
