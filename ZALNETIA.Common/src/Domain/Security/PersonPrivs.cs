/*
 * Per-user privilege row tied to a project, entity code, area, app code, folder and forum, with
 * read, add, update and delete rights, plus creation, update and updating-user fields.
 */
namespace ZALNETIA.Common.Domain.Security
{
  using System;
  using Contracts;
  using ZALNETIA.Common.Domain.Interface;

  public class PersonPrivs : IEntity,
    IIdentifiableEntity<Int32>,
    IProjectSpecificDomainEntity,
    IHasDateCreated,
    IHasDateUpdated,
    IHasUpdateUser
  {
    public Int32 Id { get; set; }

    public String Area { get; set; }

    public String AppCode { get; set; }

    public Int32 UserId { get; set; }

    public Int32 ProjectId { get; set; }

    public String EntityCode { get; set; }

    /// <summary>
    /// The four rights are strings, not booleans, so their coding lies outside this class.
    /// </summary>
    public String CanRead { get; set; }

    public String CanAdd { get; set; }

    public String CanUpdate { get; set; }

    public String CanDelete { get; set; }

    public Int32 UpdateUserId { get; set; }

    public DateTime DateCreated { get; set; }

    public DateTime DateUpdated { get; set; }

    public Int32 FolderId { get; set; }

    public Int32 ForumId { get; set; }

    public String UserName { get; set; }
  }
}
