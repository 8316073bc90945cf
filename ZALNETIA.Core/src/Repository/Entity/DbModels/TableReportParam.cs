/*
 * Maps each row of dbo.ReportParams to a TableReportParam through ServiceStack OrmLite. RptId
 * holds a report key under the same column name that TableReport aliases its Id to.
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
   [Alias("ReportParams")]
   public class TableReportParam : IDbEntity, IHasId<Int32>, IIdentifiableEntity<Int32> {
      /// <summary>
      /// Id maps to column RptParamId and is generated by the database through AutoIncrement, so
      /// OrmLite leaves it out of inserts.
      /// </summary>
      [Alias("RptParamId")]
      [AutoIncrement()]
      [NotUpdatableField()]
      [PrimaryKey()]
      public Int32 Id { get; set; }
      [Required()]
      public Int32 RptId { get; set; }
      [Required()]
      public string ParamName { get; set; }
      [Required()]
      public string PromptCaption { get; set; }
      [Required()]
      public string PromptType { get; set; }
      public string DefaultValue { get; set; }
      public string DropDownSQL { get; set; }
      [Required()]
      public Int32 CreateUserId { get; set; }
      [DoNotCopyToRecordset()]
      [Required()]
      public Int32 UpdateUserId { get; set; }
      /// <summary>
      /// DateCreated is a Compute column left out of inserts and updates; UpdateUserId and
      /// DateUpdated are not, so OrmLite writes them as set on the object.
      /// </summary>
      [Compute()]
      [DoNotCopyToRecordset()]
      [Required()]
      public DateTime DateCreated { get; set; }
      [DoNotCopyToRecordset()]
      [Required()]
      public DateTime DateUpdated { get; set; }
      public string IsHidden { get; set; }
      public string ShowSQL { get; set; }
   }
}
