/*
 * Integer-identified security group within a department and app, with a name, description,
 * creation and update dates, and the updating user's id and name.
 */
namespace ZALNETIA.Common.Domain.Security
{
  using System;
  using Contracts;
  using ZALNETIA.Common.Domain.Interface;

  public class SecurityGroup : IEntity,
    IIdentifiableEntity<Int32>,
    IHasDateCreated,
    IHasDateUpdated,
    IHasUpdateUser
  {
    public Int32 Id { get; set; }

    public String AppCode { get; set; }

    public Int32 DeptId { get; set; }

    public String GroupName { get; set; }

    public String Description { get; set; }

    public DateTime DateCreated { get; set; }

    public DateTime DateUpdated { get; set; }

    public Int32 UpdateUserId { get; set; }

    public String UserName { get; set; }
  }
}
