/*
 * Maps each row of dbo.ReportRunsParams to a TableReportRunsParam through ServiceStack OrmLite,
 * with Id aliased to column RunParamsId and generated by the database.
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
   [Alias("ReportRunsParams")]
   public class TableReportRunsParam : IDbEntity, IHasId<Int32>, IIdentifiableEntity<Int32> {
      [Alias("RunParamsId")]
      [AutoIncrement()]
      [NotUpdatableField()]
      [PrimaryKey()]
      public Int32 Id { get; set; }
      /// <summary>
      /// RunId has the same column name that TableReportRun aliases its Id to.
      /// </summary>
      [Required()]
      public Int32 RunId { get; set; }
      [Required()]
      public string PKValue { get; set; }
   }
}
