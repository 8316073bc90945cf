/*
 * Guid-identified audit row recording a change: the owning record's FKId and entity code, a title,
 * old and new values, a description, project, creation time, and the updating user's id and name.
 */
namespace ZALNETIA.Common.Domain.Connector
{
  using System;
  using ZALNETIA.Common.Contracts;
  using ZALNETIA.Common.Domain.Interface;

  public class IntegrationAudit : IEntity, IIdentifiableEntity<Guid>, 
    IProjectSpecificDomainEntity,
    IHasDateCreated,
    IHasUpdateUser,
    IEntityCodeSpecificEntity
  {
    public Guid FKId { get; set; }
    public string EntityCode { get; set; }
    public string Title { get; set; }
    public string OldValue { get; set; }
    public string NewValue { get; set; }
    public DateTime DateCreated { get; set; }
    public int ProjectId { get; set; }
    public int UpdateUserId { get; set; }
    public string UserName { get; set; }
    public string Description { get; set; }
    public Guid Id { get; set; }
  }
}
