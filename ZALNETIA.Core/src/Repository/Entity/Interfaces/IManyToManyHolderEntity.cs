namespace ZALNETIA.Core.Repository.Entity.Interfaces
{
    /// <summary>
    /// Entity stored in a link table that holds the ids of two other entities (many-to-many).
    /// Which columns hold the two ids is given by the caller, e.g. HasRelationWithMappingBase.
    /// </summary>
    public interface IManyToManyHolderEntity
    {
    }
}
