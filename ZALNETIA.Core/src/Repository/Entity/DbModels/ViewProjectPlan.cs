/*
 * Maps rows of dbo.View_ProjectPlans to an OrmLite model keyed by ProjPlanId. Each row covers a
 * plan's owner and assignee, status, estimated and actual dates, percent complete, hours, internal
 * and external cost and burndown window. It also carries names and counts that the view joins in.
 * Id meets IHasId<int> through the alias.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
  /// <summary>
  /// Maps the dbo.View_ProjectPlans view through OrmLite.
  /// </summary>
  [Alias("View_ProjectPlans")]
  [Schema("dbo")]
  public class ViewProjectPlan : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [Alias("ProjPlanId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    [Required]
    public int DeptId { get; set; }

    [NotUpdatableField]
    public string ProjPlanName { get; set; }

    public string StatusCode { get; set; }

    [Required]
    public int OwnerUserId { get; set; }

    public int? AssigneeUserId { get; set; }

    /// <summary>
    /// ActPctComplete is a byte (0 to 255), while EstPctComplete below is an int, so copying the
    /// int into this field needs a cast and a range check.
    /// </summary>
    public byte? ActPctComplete { get; set; }

    public int? ImportId { get; set; }

    /// <summary>
    /// Compute marks DateCreated as produced by the database, so OrmLite reads it but leaves it out
    /// of inserts and updates.
    /// </summary>
    [Compute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public int UpdateUserId { get; set; }

    public string IsActive { get; set; }

    public DateTime? DateBurndownStart { get; set; }

    public DateTime? DateBurndownEnd { get; set; }

    public string IsAutoAdjustBurndown { get; set; }

    [NotUpdatableField]
    public string AssignedToName { get; set; }

    [NotUpdatableField]
    public int? NbrFiles { get; set; }

    [NotUpdatableField]
    public int? NbrNotes { get; set; }

    [NotUpdatableField]
    public int? NbrEvents { get; set; }

    public int? EstPctComplete { get; set; }

    public DateTime? DateEstStart { get; set; }

    public DateTime? DateEstFinish { get; set; }

    public DateTime? DateActStart { get; set; }

    public DateTime? DateActFinish { get; set; }

    /// <summary>
    /// The hour and cost fields from here on are non-nullable decimals, so an unset value is 0m
    /// rather than null.
    /// </summary>
    [Required]
    public decimal EstHrs { get; set; }

    [NotUpdatableField]
    public string NotesDescription { get; set; }

    [Required]
    public decimal ActHrs { get; set; }

    [Required]
    public decimal EstHrsRemaining { get; set; }

    [Required]
    public decimal EstCostInternal { get; set; }

    [Required]
    public decimal ActCostInternal { get; set; }

    [Required]
    public decimal EstCostExternal { get; set; }

    [Required]
    public decimal ActCostExternal { get; set; }

    [NotUpdatableField]
    public string UserName { get; set; }

    /// <summary>
    /// ProjId holds the same key that ViewProject exposes as Id through its ProjId alias.
    /// </summary>
    [Required]
    public int ProjId { get; set; }

    [NotUpdatableField]
    public string OwnerUserName { get; set; }
  }
}
