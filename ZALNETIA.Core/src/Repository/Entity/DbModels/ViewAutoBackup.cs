/*
 * Maps rows of dbo.View_AutoBackups to four Required columns, each marked NotUpdatableField. With
 * no Id property and no PrimaryKey, OrmLite's convention treats the first property, AppCode, as
 * the key.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ZALNETIA.Core.Repository.Entity.Attributes;

using ServiceStack;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;
using System.ComponentModel.DataAnnotations;


namespace ZALNETIA.Core.Repository.Entity.DbModels
{
[Schema("dbo")]
[Alias("View_AutoBackups")]
public class ViewAutoBackup
	: IDbEntity
{
    [NotUpdatableField]
    [Required]
    public String AppCode { get; set; }
    [NotUpdatableField]
    [Required]
    public Int32 DeptId { get; set; }
    [NotUpdatableField]
    [Required]
    public String Frequency { get; set; }
    [NotUpdatableField]
    [Required]
    public String CompanyName { get; set; }
}
}
