using ZALNETIA.Common.Domain.Attributes;

namespace ZALNETIA.Common.Domain.Interface
{
    /// <summary>
    /// Objects that has UpdateUserId property mapped to db;
    /// </summary>
    public interface IHasUpdateUser
    {
        /// <summary>
        /// Both update user fields are excluded from auditing.
        /// </summary>
        [NonAuditable]
        int UpdateUserId { get; set; }

        [NonAuditable]
        string UserName { get; set; }
    }
}
