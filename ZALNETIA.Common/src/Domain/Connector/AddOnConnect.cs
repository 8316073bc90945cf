/*
 * Guid-identified entity tying an add-on, by AddOnId, to a connect, by ConnectId, with title, URL,
 * filter, fields, link template and active flag.
 */
namespace ZALNETIA.Common.Domain.Connector
{
  using System;
  using ZALNETIA.Common.Contracts;

  public class AddOnConnect : IEntity, IIdentifiableEntity<Guid>
  {
    public Guid Id { get; set; }
    public Guid AddOnId { get; set; }
    public Guid ConnectId { get; set; }
    public string Title { get; set; }
    public string Url { get; set; }
    public string Filter { get; set; }
    public string Fields { get; set; }
    public bool Active { get; set; }
    public string LinkTemplate { get; set; }
  }
}
