#region Using


using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Domain;
#endregion


namespace ralbeRio.Service.Entity.UI.SyncLog
{
    /// <summary>
    /// SyncItemResponseSingle
    /// </summary>
    public class SyncItemResponseSingle : IResponseDto, IRelatedTo<SyncItem>, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IProjectSpecificDto
    {
        #region Implementation of IProjectSpecificDto

        /// <summary>
        /// The request project ID
        /// </summary>
        public int ProjectId { get; set; }
        #endregion

        /// <summary>
        /// Related entity code
        /// </summary>
        public string EntityCode { get; set; }

        #region Implementation of IEntityIdSpecificDto<int>

        /// <summary>
        /// The entity ID
        /// </summary>
        public int Id { get; set; }

        #endregion

        /// <summary>
        /// A string so that ids of any format from the external system fit. The int Id above is the
        /// internal one.
        /// </summary>
        public string ExternalId { get; set; }
        public string Url { get; set; }
    }
}
