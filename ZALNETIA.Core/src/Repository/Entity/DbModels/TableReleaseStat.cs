/*
 * Holds one row of dbo.ReleaseStats for ServiceStack OrmLite, keyed by an Id in the ReleaseStatId
 * column and tied to another record through the required FKID. The remaining columns form five
 * groups of seven, one group for each of the prefixes PPT_, QT_, D_, FS_ and TC_, followed by
 * eleven Nbr counters. Each of these 46 columns is nullable, so a missing figure is stored as NULL
 * and stays distinct from 0.
 */
using ServiceStack.DataAnnotations;
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Common.Attributes;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
	[Alias("ReleaseStats")]
    [CacheableAttribute("ReleaseStats")]
    public class TableReleaseStat : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [Alias("ReleaseStatId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }
        
        /// <summary>
        /// FKID is a non-nullable int, so a stats row always stores a key value, 0 if the caller
        /// never sets it.
        /// </summary>
        [Required]
        public int FKID { get; set; }
        
        /// <summary>
        /// Each prefix group has the same seven members: EstHrs, ActHrs and EstHrsRemaining as
        /// decimal?, and EstStart, EstFinish, ActStart and ActFinish as DateTime?. A NULL here
        /// means no value was stored, which is not the same as 0 hours.
        /// </summary>
        public decimal? PPT_EstHrs { get; set; }
        
        public decimal? PPT_ActHrs { get; set; }
        
        public decimal? PPT_EstHrsRemaining { get; set; }
        
        public DateTime? PPT_EstStart { get; set; }
        
        public DateTime? PPT_EstFinish { get; set; }
        
        public DateTime? PPT_ActStart { get; set; }
        
        public DateTime? PPT_ActFinish { get; set; }
        
        /// <summary>
        /// The QT_, D_, FS_ and TC_ groups repeat the PPT_ layout column for column, so the same
        /// seven suffixes appear under each prefix.
        /// </summary>
        public decimal? QT_EstHrs { get; set; }
        
        public decimal? QT_ActHrs { get; set; }
        
        public decimal? QT_EstHrsRemaining { get; set; }
        
        public DateTime? QT_EstStart { get; set; }
        
        public DateTime? QT_EstFinish { get; set; }
        
        public DateTime? QT_ActStart { get; set; }
        
        public DateTime? QT_ActFinish { get; set; }
        
        public decimal? D_EstHrs { get; set; }
        
        public decimal? D_ActHrs { get; set; }
        
        public decimal? D_EstHrsRemaining { get; set; }
        
        public DateTime? D_EstStart { get; set; }
        
        public DateTime? D_EstFinish { get; set; }
        
        public DateTime? D_ActStart { get; set; }
        
        public DateTime? D_ActFinish { get; set; }
        
        public decimal? FS_EstHrs { get; set; }
        
        public decimal? FS_ActHrs { get; set; }
        
        public decimal? FS_EstHrsRemaining { get; set; }
        
        public DateTime? FS_EstStart { get; set; }
        
        public DateTime? FS_EstFinish { get; set; }
        
        public DateTime? FS_ActStart { get; set; }
        
        public DateTime? FS_ActFinish { get; set; }
        
        public decimal? TC_EstHrs { get; set; }
        
        public decimal? TC_ActHrs { get; set; }
        
        public decimal? TC_EstHrsRemaining { get; set; }
        
        public DateTime? TC_EstStart { get; set; }
        
        public DateTime? TC_EstFinish { get; set; }
        
        public DateTime? TC_ActStart { get; set; }
        
        public DateTime? TC_ActFinish { get; set; }
        
        /// <summary>
        /// The Nbr counts are int?, so a missing count stays NULL and is distinct from a stored 0.
        /// </summary>
        public int? NbrProjectPlans { get; set; }
        
        public int? NbrProjectPlanTasks { get; set; }
        
        public int? NbrQuickTasks { get; set; }
        
        public int? NbrRequirements { get; set; }
        
        public int? NbrTestSets { get; set; }
        
        public int? NbrTests { get; set; }
        
        public int? NbrTestCases { get; set; }
        
        public int? NbrDefects { get; set; }
        
        public int? NbrIterations { get; set; }
        
        public int? NbrBuilds { get; set; }
        
        public int? NbrLinkedTests { get; set; }

    }

}
