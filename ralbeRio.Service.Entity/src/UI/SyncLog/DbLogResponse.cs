/*
 * Shapes the DbLog list result: the collection reuses CollectionResponseBase with single items,
 * and each item carries the stored log fields plus UserName and ProjectName.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Domain;
using System;

namespace ralbeRio.Service.Entity.UI.SyncLog
{
    public class DbLogResponseCollection : CollectionResponseBase<DbLogResponseSingle>, IRelatedTo<DbLog>
    {
    }

    /// <summary>
    /// Has no DataContract attributes, so the member names themselves serve as the wire names.
    /// </summary>
    public class DbLogResponseSingle : IResponseDto, IRelatedTo<DbLog>, IEntityIdSpecificDto<int>, IProjectSpecificDto, IDateCreatedDto
    {
        public int UserId { get; set; }
        public string AppCode { get; set; }
        public int ProjectId { get; set; }
        public string SeverityCode { get; set; }
        public string ErrorSource { get; set; }
        public int ErrorNumber { get; set; }
        public string Description { get; set; }
        public DateTime DateCreated { get; set; }
        public int Id { get; set; }
        public string Version { get; set; }
        //Custom fields
        public string UserName { get; set; }
        /// <summary>
        /// ProjectName sits beside the numeric ProjectId that IProjectSpecificDto covers.
        /// </summary>
        public string ProjectName { get; set; }
    }
}
