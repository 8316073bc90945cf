/*
 * Shapes the reply to a DbLog query: DbLogResponseCollection gets its contents from
 * CollectionResponseBase with DbLogResponseSingle as the item type, and each item holds one log
 * entry's fields.
 */
using System;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.UI.DBLog
{
    public class DbLogResponseCollection : CollectionResponseBase<DbLogResponseSingle>,
                                           IRelatedTo<DbLog>
    {

    }

    /// <summary>
    /// Has no DataContract, so its public properties serialize by default. UserId, ProjectId and
    /// ErrorNumber are non-nullable ints, so an unset value reads as 0, not null.
    /// </summary>
    public class DbLogResponseSingle : IResponseDto, 
                                       IRelatedTo<DbLog>, 
                                       IEntityIdSpecificDto<int>, 
                                       IProjectSpecificDto, 
                                       IDateCreatedDto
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
        public string UserName { get; set; }
        public string ProjectName { get; set; }
       
    }
}
