/*
 * Guid-identified pair translating one internal field value to an external one under the mapping
 * item named by FieldMappingId.
 */
namespace ZALNETIA.Common.Domain.Connector
{
  using System;
  using ZALNETIA.Common.Contracts;

  public class FieldLookupItem : IEntity, IIdentifiableEntity<Guid>
  {
    public Guid Id { get; set; }
    public Guid FieldMappingId { get; set; }
    public string InternalFieldValue { get; set; }
    public string ExternalFieldValue { get; set; }
  }
}
