namespace ZALNETIA.Common.Domain.Interface
{
    /// <summary>
    /// Entity that lives inside a parent record (e.g. a note or attachment): FKId is the parent's
    /// id and EntityCode the parent's entity code.
    /// </summary>
    public interface IEmbeddedDomainEntity : IHasFKId, IEntityCodeSpecificEntity
    {
    }
}
