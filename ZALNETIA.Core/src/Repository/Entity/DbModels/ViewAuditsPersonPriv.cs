/*
 * Maps seven dbo audit views to row classes that OrmLite reads through each class's Schema and
 * Alias. Six of them have the same eleven columns and no PrimaryKey: person privileges, persons,
 * projects, tasks, test cases and validations. Code can therefore treat their rows alike by column
 * name. The seventh, over View_AuditsNew, drops Description and exposes AuditId as a Guid primary
 * key named Id, so it fits IHasId<Guid> and IIdentifiableEntity<Guid>. Every column in every class
 * carries NotUpdatableField. ProjId, UpdateUserId and DateCreated also carry DoNotCopyToRecordset.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ZALNETIA.Core.Repository.Entity.Attributes;

using ServiceStack;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using System.ComponentModel.DataAnnotations;


namespace ZALNETIA.Core.Repository.Entity.DbModels
{
/// <summary>
/// Schema and Alias make OrmLite query dbo.View_Audits_PersonPrivs rather than a table named after
/// the class, so renaming the view means changing the Alias.
/// </summary>
[Schema("dbo")]
[Alias("View_Audits_PersonPrivs")]
public class ViewAuditsPersonPriv
	: IDbEntity
{
    /// <summary>
    /// The class has no Id property and no PrimaryKey, so OrmLite's convention takes the first
    /// property, AuditId, as the key; moving it down the list changes which column that is.
    /// </summary>
    [NotUpdatableField]
    [Required]
    public Guid AuditId { get; set; }
    [NotUpdatableField]
    [Required]
    public Int32 FKId { get; set; }
    [NotUpdatableField]
    [Required]
    public String EntityCode { get; set; }
    [NotUpdatableField]
    [DoNotCopyToRecordset]
    [Required]
    public Int32 ProjId { get; set; }
    [NotUpdatableField]
    [Required]
    public String Title { get; set; }
    /// <summary>
    /// OldValue, NewValue, Description and UserName carry no Required and may read back as null, so
    /// callers should not assume text here.
    /// </summary>
    [NotUpdatableField]
    public String OldValue { get; set; }
    [NotUpdatableField]
    public String NewValue { get; set; }
    [NotUpdatableField]
    [DoNotCopyToRecordset]
    [Required]
    public Int32 UpdateUserId { get; set; }
    /// <summary>
    /// Compute marks DateCreated as a computed column, so OrmLite reads it but leaves it out of the
    /// inserts and updates it builds.
    /// </summary>
    [Compute]
    [NotUpdatableField]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }
    [NotUpdatableField]
    public String Description { get; set; }
    [NotUpdatableField]
    public String UserName { get; set; }
}
/// <summary>
/// Same eleven columns as ViewAuditsPersonPriv, over View_Audits_Persons. The classes share no base
/// class, so a column added to one audit view class has to be added to the others by hand.
/// </summary>
[Schema("dbo")]
[Alias("View_Audits_Persons")]
public class ViewAuditsPerson
	: IDbEntity
{
    [NotUpdatableField]
    [Required]
    public Guid AuditId { get; set; }
    [NotUpdatableField]
    [Required]
    public Int32 FKId { get; set; }
    [NotUpdatableField]
    [Required]
    public String EntityCode { get; set; }
    [NotUpdatableField]
    [DoNotCopyToRecordset]
    [Required]
    public Int32 ProjId { get; set; }
    [NotUpdatableField]
    [Required]
    public String Title { get; set; }
    [NotUpdatableField]
    public String OldValue { get; set; }
    [NotUpdatableField]
    public String NewValue { get; set; }
    [NotUpdatableField]
    [DoNotCopyToRecordset]
    [Required]
    public Int32 UpdateUserId { get; set; }
    [Compute]
    [NotUpdatableField]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }
    [NotUpdatableField]
    public String Description { get; set; }
    [NotUpdatableField]
    public String UserName { get; set; }
}
/// <summary>
/// Same shape again, over View_Audits_Projects.
/// </summary>
[Schema("dbo")]
[Alias("View_Audits_Projects")]
public class ViewAuditsProject
	: IDbEntity
{
    [NotUpdatableField]
    [Required]
    public Guid AuditId { get; set; }
    [NotUpdatableField]
    [Required]
    public Int32 FKId { get; set; }
    [NotUpdatableField]
    [Required]
    public String EntityCode { get; set; }
    [NotUpdatableField]
    [DoNotCopyToRecordset]
    [Required]
    public Int32 ProjId { get; set; }
    [NotUpdatableField]
    [Required]
    public String Title { get; set; }
    [NotUpdatableField]
    public String OldValue { get; set; }
    [NotUpdatableField]
    public String NewValue { get; set; }
    [NotUpdatableField]
    [DoNotCopyToRecordset]
    [Required]
    public Int32 UpdateUserId { get; set; }
    [Compute]
    [NotUpdatableField]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }
    [NotUpdatableField]
    public String Description { get; set; }
    [NotUpdatableField]
    public String UserName { get; set; }
}
/// <summary>
/// Same shape again, over View_Audits_Tasks.
/// </summary>
[Schema("dbo")]
[Alias("View_Audits_Tasks")]
public class ViewAuditsTask
	: IDbEntity
{
    [NotUpdatableField]
    [Required]
    public Guid AuditId { get; set; }
    [NotUpdatableField]
    [Required]
    public Int32 FKId { get; set; }
    [NotUpdatableField]
    [Required]
    public String EntityCode { get; set; }
    [NotUpdatableField]
    [DoNotCopyToRecordset]
    [Required]
    public Int32 ProjId { get; set; }
    [NotUpdatableField]
    [Required]
    public String Title { get; set; }
    [NotUpdatableField]
    public String OldValue { get; set; }
    [NotUpdatableField]
    public String NewValue { get; set; }
    [NotUpdatableField]
    [DoNotCopyToRecordset]
    [Required]
    public Int32 UpdateUserId { get; set; }
    [Compute]
    [NotUpdatableField]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }
    [NotUpdatableField]
    public String Description { get; set; }
    [NotUpdatableField]
    public String UserName { get; set; }
}
/// <summary>
/// Same shape again, over View_Audits_TestCases.
/// </summary>
[Schema("dbo")]
[Alias("View_Audits_TestCases")]
public class ViewAuditsTestCase
	: IDbEntity
{
    [NotUpdatableField]
    [Required]
    public Guid AuditId { get; set; }
    [NotUpdatableField]
    [Required]
    public Int32 FKId { get; set; }
    [NotUpdatableField]
    [Required]
    public String EntityCode { get; set; }
    [NotUpdatableField]
    [DoNotCopyToRecordset]
    [Required]
    public Int32 ProjId { get; set; }
    [NotUpdatableField]
    [Required]
    public String Title { get; set; }
    [NotUpdatableField]
    public String OldValue { get; set; }
    [NotUpdatableField]
    public String NewValue { get; set; }
    [NotUpdatableField]
    [DoNotCopyToRecordset]
    [Required]
    public Int32 UpdateUserId { get; set; }
    [Compute]
    [NotUpdatableField]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }
    [NotUpdatableField]
    public String Description { get; set; }
    [NotUpdatableField]
    public String UserName { get; set; }
}
/// <summary>
/// Same shape again, over View_Audits_Validations.
/// </summary>
[Schema("dbo")]
[Alias("View_Audits_Validations")]
public class ViewAuditsValidation
	: IDbEntity
{
    [NotUpdatableField]
    [Required]
    public Guid AuditId { get; set; }
    [NotUpdatableField]
    [Required]
    public Int32 FKId { get; set; }
    [NotUpdatableField]
    [Required]
    public String EntityCode { get; set; }
    [NotUpdatableField]
    [DoNotCopyToRecordset]
    [Required]
    public Int32 ProjId { get; set; }
    [NotUpdatableField]
    [Required]
    public String Title { get; set; }
    [NotUpdatableField]
    public String OldValue { get; set; }
    [NotUpdatableField]
    public String NewValue { get; set; }
    [NotUpdatableField]
    [DoNotCopyToRecordset]
    [Required]
    public Int32 UpdateUserId { get; set; }
    [Compute]
    [NotUpdatableField]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }
    [NotUpdatableField]
    public String Description { get; set; }
    [NotUpdatableField]
    public String UserName { get; set; }
}
/// <summary>
/// Unlike the six classes above, this one declares a key, so OrmLite's by-id reads can target
/// View_AuditsNew. It has no Description column.
/// </summary>
[Schema("dbo")]
[Alias("View_AuditsNew")]
public class ViewAuditsNew
	: IDbEntity, IHasId<Guid>, IIdentifiableEntity<Guid>
{
    /// <summary>
    /// Named Id to satisfy IHasId&lt;Guid&gt;, while the Alias keeps the SQL column name AuditId.
    /// </summary>
    [Alias("AuditId")]
    [NotUpdatableField]
    [Required]
    [PrimaryKey]
    public Guid Id { get; set; }
    [NotUpdatableField]
    [Required]
    public Int32 FKId { get; set; }
    [NotUpdatableField]
    [Required]
    public String EntityCode { get; set; }
    [NotUpdatableField]
    [DoNotCopyToRecordset]
    [Required]
    public Int32 ProjId { get; set; }
    [NotUpdatableField]
    [Required]
    public String Title { get; set; }
    [NotUpdatableField]
    public String OldValue { get; set; }
    [NotUpdatableField]
    public String NewValue { get; set; }
    [NotUpdatableField]
    [DoNotCopyToRecordset]
    [Required]
    public Int32 UpdateUserId { get; set; }
    /// <summary>
    /// As in the other audit views, Compute keeps OrmLite from writing DateCreated.
    /// </summary>
    [Compute]
    [NotUpdatableField]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }
    [NotUpdatableField]
    public String UserName { get; set; }
}
}
