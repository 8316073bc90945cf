/*
 * Guid-identified field pair within a mapping: internal and external field names, conversion type,
 * sync and update directions, an applied flag and FieldLookupItem value translations.
 */
namespace ZALNETIA.Common.Domain.Connector
{
  using System;
  using ZALNETIA.Common.Contracts;
  using ZALNETIA.Common.Domain.Interface;
  using System.Collections.Generic;
  using ZALNETIA.Common.Domain.Connector.Constants;

  public class MappingItem : IEntity, IIdentifiableEntity<Guid>, IHasDateCreated
  {
    public Guid Id { get; set; }
    public Guid MappingId { get; set; }
    public string InternalFieldName { get; set; }
    public string ExternalFieldName { get; set; }
    public ConvertableFieldType FieldType { get; set; }
    public DateTime DateCreated { get; set; }
    public bool IsApplyed { get; set; }
    public FieldMappingDirectionEnum Direction { get; set; }
    public FieldMappingUpdateDirectionEnum UpdateDirection { get; set; }
    /// <summary>
    /// Null unless a caller sets it; this class creates no list.
    /// </summary>
    public List<FieldLookupItem> LookupItems { get; set; }
  }
}
