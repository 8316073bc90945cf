namespace ZALNETIA.Core.Repository.Entity.Interfaces
{
    using ZALNETIA.Common.Contracts;
    using ServiceStack.DataAnnotations;

    /// <summary>
    /// Entity that is stored in dataBase.
    /// </summary>
    public interface IDbEntity: IIdentifiableEntity
    {
    }
}
