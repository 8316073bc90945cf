/*
 * Maps each row of dbo.ReportRuns to a TableReportRun through ServiceStack OrmLite.
 * TableReportRunsParam rows carry a RunId column, the same column name that Id is aliased to here.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ServiceStack.OrmLite;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using System.Linq.Expressions;


namespace ZALNETIA.Core.Repository.Entity.DbModels {
   
   [Schema("dbo")]
   [Alias("ReportRuns")]
   public class TableReportRun : IDbEntity, IHasId<Int32>, IIdentifiableEntity<Int32> {
      [Alias("RunId")]
      [AutoIncrement()]
      [NotUpdatableField()]
      [PrimaryKey()]
      public Int32 Id { get; set; }
      [Required()]
      public string PKName { get; set; }
      /// <summary>
      /// Compute makes OrmLite leave DateCreated out of inserts and updates, so the database
      /// supplies it; DateUpdated and UpdateUserId are written as set on the object.
      /// </summary>
      [Compute()]
      [DoNotCopyToRecordset()]
      [Required()]
      public DateTime DateCreated { get; set; }
      [DoNotCopyToRecordset()]
      [Required()]
      public DateTime DateUpdated { get; set; }
      [DoNotCopyToRecordset()]
      [Required()]
      public Int32 UpdateUserId { get; set; }
   }
}
