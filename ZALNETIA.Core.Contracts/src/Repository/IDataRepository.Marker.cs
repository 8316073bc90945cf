namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Untyped marker shared by every repository, so a repository can be held or checked without
    /// naming its entity types.
    /// </summary>
    public interface IDataRepository
    {
    }
}
