/*
 * Describes one person as a row of a view. It holds contact details, logon tracking, the
 * IsADAccount and ADSearchValue settings, department ids, display names and counts of addresses,
 * variables, notes, events and files. Id reads the UserId column through its alias, so lookups by
 * Id filter on UserId. ViewPersonsCurrProj carries the same columns plus UserId and ProjId.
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
  /// Maps the dbo.View_Persons view through OrmLite.
  /// </summary>
  [Alias("View_Persons")]
  [Schema("dbo")]
  public class ViewPerson : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [Alias("UserId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public string Password { get; set; }

    [NotUpdatableField]
    public string FirstName { get; set; }

    public string Mi { get; set; }

    [NotUpdatableField]
    public string LastName { get; set; }

    public string HomePhone { get; set; }

    public string WorkPhone { get; set; }

    public string CellPhone { get; set; }

    public string OtherPhone { get; set; }

    public string Pager { get; set; }

    public string Fax { get; set; }

    public string Title { get; set; }

    [NotUpdatableField]
    public string CompanyName { get; set; }

    public string Grouping { get; set; }

    public string SubGrouping { get; set; }

    public string Email { get; set; }

    public string Email2 { get; set; }

    public string WebSite { get; set; }

    public string WebSite2 { get; set; }

    /// <summary>
    /// IsLoggedOn, IsSecurityAdmin and IsActive are strings rather than bool, so callers compare
    /// text; the class puts no limit on their values.
    /// </summary>
    public string IsLoggedOn { get; set; }

    public string IsSecurityAdmin { get; set; }

    public string IsActive { get; set; }

    /// <summary>
    /// The first and last logon dates are nullable while NbrTimesLogon is a required int, so a row
    /// can lack either date yet always carries a count.
    /// </summary>
    public DateTime? DateFirstLogon { get; set; }

    public DateTime? DateLastLogon { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrTimesLogon { get; set; }

    public string Newsletters { get; set; }

    public string ContactPerson { get; set; }

    [NotUpdatableField]
    public string SpouseName { get; set; }

    public DateTime? DateOfAnniv { get; set; }

    public string IsSelected { get; set; }

    public string Comments { get; set; }

    public string TimeZoneCode { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public int UpdateUserId { get; set; }

    [NotUpdatableField]
    public string UserName { get; set; }

    [NotUpdatableField]
    public string PersonName { get; set; }

    /// <summary>
    /// Compute makes OrmLite leave DateCreated out of the insert and update statements it builds.
    /// </summary>
    [Compute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }

    /// <summary>
    /// Discount is a required decimal, so it is never null and keeps exact fractional values.
    /// </summary>
    [Required]
    public decimal Discount { get; set; }

    [Required]
    public int ImportId { get; set; }

    /// <summary>
    /// DeptId is a required int while PrimaryDeptId is nullable, so only the first is present on
    /// every row.
    /// </summary>
    [Required]
    public int DeptId { get; set; }

    public int? PrimaryDeptId { get; set; }

    /// <summary>
    /// LogonAttempts is a required plain int, and no limit on it is applied here.
    /// </summary>
    [Required]
    public int LogonAttempts { get; set; }

    public string IsADAccount { get; set; }

    public string ADSearchValue { get; set; }

    public string GlobalID { get; set; }

    /// <summary>
    /// These five counts are held as strings, not numbers, so arithmetic on them needs parsing
    /// first.
    /// </summary>
    [NotUpdatableField]
    public string NbrAddresses { get; set; }

    [NotUpdatableField]
    public string NbrVariables { get; set; }

    [NotUpdatableField]
    public string NbrNotes { get; set; }

    [NotUpdatableField]
    public string NbrEvents { get; set; }

    [NotUpdatableField]
    public string NbrFiles { get; set; }
  }
}
