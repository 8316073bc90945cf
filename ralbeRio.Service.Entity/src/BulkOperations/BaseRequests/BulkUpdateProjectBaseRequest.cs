/*
 * Extends the bulk update request with TargetProjectId, a second project id next to the inherited
 * ProjectId, for move and copy between projects.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.BulkOperations;

namespace ralbeRio.Service.Entity.BulkOperations.BaseRequests
{
    public class BulkUpdateProjectBaseRequest : BulkUpdateBaseRequest
    {
        [DataMember(Name = "TargetProjectId")]
        [Description("Id of the target project")]
        public int TargetProjectId { get; set; }
    }
}
