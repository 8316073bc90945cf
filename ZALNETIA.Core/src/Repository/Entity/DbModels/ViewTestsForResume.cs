/*
 * Maps rows of the dbo.View_TestsForResume view to a test id and an optional run-by user, with no
 * Id property and no primary key declared.
 */
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;
using System.ComponentModel.DataAnnotations;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("View_TestsForResume")]
    public class ViewTestsForResume : IDbEntity
    {
        [Required]
        [NotUpdatableField]
        public int TestId { get; set; }
        [NotUpdatableField]
        public int? RunByUserId { get; set; }
    }
}
