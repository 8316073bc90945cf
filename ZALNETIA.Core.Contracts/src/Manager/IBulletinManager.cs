using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Bulletins use int ids.
    /// </summary>
    public interface IBulletinManager : IManagerContract<Bulletin, int>
    {
        /// <summary>
        /// Gets the current bulletin if it exists.
        /// </summary>
        Bulletin GetCurrentBulletin();
    }
}
