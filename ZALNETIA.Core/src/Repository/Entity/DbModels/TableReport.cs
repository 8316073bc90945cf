/*
 * Maps each row of dbo.Reports to a TableReport through ServiceStack OrmLite. TableReportParam
 * rows carry a RptId column, the same column name that Id is aliased to here.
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
   [Alias("Reports")]
   public class TableReport : IDbEntity, IHasId<Int32>, IIdentifiableEntity<Int32> {
      /// <summary>
      /// Id maps to column RptId, and AutoIncrement makes it a database-generated identity, so
      /// OrmLite leaves it out of inserts.
      /// </summary>
      [Alias("RptId")]
      [AutoIncrement()]
      [NotUpdatableField()]
      [PrimaryKey()]
      public Int32 Id { get; set; }
      [Required()]
      public Int32 SortOrder { get; set; }
      [Required()]
      public string RptName { get; set; }
      [Required()]
      public string RptGroup { get; set; }
      [Required()]
      public string RptType { get; set; }
      [Required()]
      public string RptURL { get; set; }
      [Required()]
      public string AppCode { get; set; }
      [Required()]
      public string FormName { get; set; }
      public string SecurityEntityCode { get; set; }
      [Required()]
      public string IsPublic { get; set; }
      [Required()]
      public Int32 CreateUserId { get; set; }
      [DoNotCopyToRecordset()]
      [Required()]
      public Int32 UpdateUserId { get; set; }
      /// <summary>
      /// Compute makes OrmLite leave DateCreated out of inserts and updates, so its value comes
      /// from the database; DateUpdated has no Compute and is written as the object holds it.
      /// </summary>
      [Compute()]
      [DoNotCopyToRecordset()]
      [Required()]
      public DateTime DateCreated { get; set; }
      [DoNotCopyToRecordset()]
      [Required()]
      public DateTime DateUpdated { get; set; }
      public string RptSource { get; set; }
      public string DbConnectionString { get; set; }
   }
}
