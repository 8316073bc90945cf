/*
 * Row linking a user to a security group within a project and department, carrying the group,
 * project and user names, email, work phone and active flag, plus creation, update and
 * updating-user fields.
 */
namespace ZALNETIA.Common.Domain.Security
{
  using System;
  using Contracts;
  using ZALNETIA.Common.Domain.Interface;

  public class PersonSecurityGroup : IEntity, 
    IIdentifiableEntity<Int32>,
    IProjectSpecificDomainEntity,
    IHasDateCreated,
    IHasDateUpdated,
    IHasUpdateUser
  {
    public Int32 Id { get; set; }

    public String AppCode { get; set; }

    public Int32 DeptId { get; set; }

    public String ProjName { get; set; }

    /// <summary>
    /// SecurityUserName sits beside UserName; this class does not relate the two.
    /// </summary>
    public String SecurityUserName { get; set; }

    public Int32 UserId { get; set; }

    public Int32 ProjectId { get; set; }

    public Int32 SecurityGroupId { get; set; }

    public DateTime DateCreated { get; set; }

    public DateTime DateUpdated { get; set; }

    public Int32 UpdateUserId { get; set; }

    public String GroupName { get; set; }

    public String UserName { get; set; }

    public String Email { get; set; }

    public String WorkPhone { get; set; }

    public Boolean IsActive { get; set; }
  }
}
