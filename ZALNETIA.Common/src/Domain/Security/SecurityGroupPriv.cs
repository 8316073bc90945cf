/*
 * Privilege row granting one security group read, add, update and delete rights on an entity code,
 * the rights held as strings, with creation, update and updating-user fields.
 */
namespace ZALNETIA.Common.Domain.Security
{
  using System;
  using Contracts;
  using ZALNETIA.Common.Domain.Interface;

  public class SecurityGroupPriv : IEntity,
    IIdentifiableEntity<Int32>,
    IHasDateCreated,
    IHasDateUpdated,
    IHasUpdateUser
  {
    public Int32 Id { get; set; }

    public Int32 SecurityGroupId { get; set; }

    public String EntityCode { get; set; }

    public String CanRead { get; set; }

    public String CanAdd { get; set; }

    public String CanUpdate { get; set; }

    public String CanDelete { get; set; }

    public DateTime DateCreated { get; set; }

    public DateTime DateUpdated { get; set; }

    public Int32 UpdateUserId { get; set; }

    public String UserName { get; set; }
  }
}
