/*
 * Maps dbo.Tally, whose only mapped column N is exposed as Id. The key has no [AutoIncrement], so
 * the caller supplies every key value on insert.
 */
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("Tally")]
    public class TableTally : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [Alias("N")]
        [PrimaryKey, NotUpdatableField]
		 [Required]
        public int Id { get; set; }
    }
}
