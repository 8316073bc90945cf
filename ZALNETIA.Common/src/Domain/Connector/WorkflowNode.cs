/*
 * Guid-identified workflow transition row: the arc between a start and an end node, each with id,
 * name and status id, optionally tied to a connect.
 */
namespace ZALNETIA.Common.Domain.Connector
{
  using System;
  using ZALNETIA.Common.Contracts;

  public class WorkflowNode : IEntity, IIdentifiableEntity<Guid>
  {
    public Guid Id { get; set; }
    public Guid? ConnectId { get; set; }
    public string StartNodeId { get; set; }
    public string ArcId { get; set; }
    public string EndNodeId { get; set; }
    public string ArcName { get; set; }
    public string StartNodeName { get; set; }
    public string EndNodeName { get; set; }
    public string StartStatusId { get; set; }
    public string EndStatusId { get; set; }
  }
}
