/*
 * User account entity with an integer Id, extending CustomSpecificDomainEntityBase and marked as
 * department-specific, dated, user-updated and activatable. It holds contact details, logon
 * statistics, security flags and directory-account fields, all as plain settable properties with
 * no logic of their own.
 */
namespace ZALNETIA.Common.Domain.Security
{
  using System;
  using ZALNETIA.Common.Contracts;
  using ZALNETIA.Common.Domain.Interface;

  public class Person : CustomSpecificDomainEntityBase,
    IEntity,
    IIdentifiableEntity<Int32>,
    IHasDateCreated,
    IHasUpdateUser,
    IHasDateUpdated,
    IDeptSpecificDomainEntity,
    IHasIsActive
  {
    #region Properties
    public Int32 Id { get; set; }

    public String Password { get; set; }

    public String FirstName { get; set; }

    public String Mi { get; set; }

    public String LastName { get; set; }

    public String HomePhone { get; set; }

    public String WorkPhone { get; set; }

    public String CellPhone { get; set; }

    public String OtherPhone { get; set; }

    public String Pager { get; set; }

    public String Fax { get; set; }

    public String Title { get; set; }

    public String CompanyName { get; set; }

    public String Grouping { get; set; }

    public String SubGrouping { get; set; }

    public String Email { get; set; }

    public String Email2 { get; set; }

    public String WebSite { get; set; }

    public String WebSite2 { get; set; }

    /// <summary>
    /// Plain flag; nothing in this class sets or clears it.
    /// </summary>
    public Boolean IsLoggedOn { get; set; }

    /// <summary>
    /// [IsSecurityAdmin] is the Security Administrator (or one of the top level administrators).  Not the 
    /// application Administrator, they are called IsAdmin and IsAdministrator.
    /// </summary>
    public Boolean IsSecurityAdmin { get; set; }

    public Boolean IsActive { get; set; }

    /// <summary>
    /// Both logon dates are nullable DateTime, so either can be left without a value.
    /// </summary>
    public DateTime? DateFirstLogon { get; set; }

    public DateTime? DateLastLogon { get; set; }

    public Int32 NbrTimesLogon { get; set; }

    public String Newsletters { get; set; }

    public String ContactPerson { get; set; }

    public String SpouseName { get; set; }

    public DateTime? DateOfAnniv { get; set; }

    public Boolean IsSelected { get; set; }

    public String Comments { get; set; }

    public String TimeZoneCode { get; set; }

    public Int32 UpdateUserId { get; set; }

    public String UserName { get; set; }

    public String PersonName { get; set; }

    public DateTime DateCreated { get; set; }

    public DateTime DateUpdated { get; set; }

    /// <summary>
    /// Decimal keeps fractional amounts exact.
    /// </summary>
    public Decimal Discount { get; set; }

    public Int32 ImportId { get; set; }

    /// <summary>
    /// DeptId fills the department-specific contract; PrimaryDeptId beside it is an independent
    /// value that nothing here keeps equal.
    /// </summary>
    public Int32 DeptId { get; set; }
    public Int32 PrimaryDeptId { get; set; }

    /// <summary>
    /// Plain counter; nothing in this class increments or resets it.
    /// </summary>
    public Int32 LogonAttempts { get; set; }

    public Boolean IsADAccount { get; set; }

    public String ADSearchValue { get; set; }

    public String GlobalID { get; set; }

    /// <summary>
    /// Unlike the other timestamps here this one is a DateTimeOffset, so it keeps its UTC offset.
    /// </summary>
    public DateTimeOffset? LastLogonAttempt { get; set; }

    #endregion
  }
}
