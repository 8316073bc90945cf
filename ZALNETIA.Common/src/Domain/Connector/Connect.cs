namespace ZALNETIA.Common.Domain.Connector
{
  using System;
  using ZALNETIA.Common.Contracts;
  using ZALNETIA.Common.Domain.Interface;
  using ZALNETIA.Common.Domain.Attributes;
  using System.Collections.Generic;
  using ZALNETIA.Common.Constants;
  using ZALNETIA.Common.Domain.Connector.Constants;

  /// <summary>
  /// Sync configuration between one project entity type and an external project and issue type.
  /// </summary>
  public class Connect : IEntity, IIdentifiableEntity<Guid>, IHasDateUpdated
  {
    public Guid Id { get; set; }
    public int ProjectId { get; set; }
    /// <summary>
    /// Only InternalEntityCode is stored. This getter parses it on every read, after passing it
    /// through PrepareEntityCode, and the setter stores the enum's name.
    /// </summary>
    public EntityCode EntityCode { get { return EntityCodeUtilities.ToEntityCode(EntityCodeUtilities.PrepareEntityCode(InternalEntityCode)); } set { InternalEntityCode = value.ToString(); }}
    public string InternalEntityCode { get; set; }
    public string Filter { get; set; }
    public Integration Integration { get; set; }
    public Guid IntegrationId { get; set; }
    public string ExternalProject { get; set; }
    public string ExternalIssueType { get; set; }
    public string ExternalFilter { get; set; }
    /// <summary>
    /// Can be equal to Internal, External or Both
    /// </summary>
    public  ConnectDirectionEnum ConnectDirection { get; set; }
    /// <summary>
    /// Mappings for the main entity fields. Notes and attachments use fixed mappings from
    /// ConnectExtension instead.
    /// </summary>
    public List<MappingItem> FieldMappings { get; set; }
    /// <summary>
    /// Is active
    /// </summary>
    public bool IsActive { get; set; }

    /// <summary>
    /// Not audited. Last start sync that started using this connect
    /// </summary>
    [NonAuditable]
    public DateTimeOffset? OnlyUpdatedAfter { get; set; }
    /// <summary>
    /// Not audited. Last time updated that synced with this connect
    /// </summary>
    [NonAuditable]
    public DateTimeOffset? LastSyncTime { get; set; }
    /// <summary>
    /// Not audited. Last time updated
    /// </summary>
    [NonAuditable]
    public DateTime DateUpdated { get; set; }
    /// <summary>
    /// Paired with DateUpdated; both describe the last edit of this configuration.
    /// </summary>
    public int UpdateUserId { get; set; }
    public bool SynchronizeFiles { get; set; }
    /// <summary>
    /// Skip files larger than this size
    /// </summary>
    public int FileSizeLimit { get; set; }
    /// <summary>
    /// Id of current mapping to use
    /// </summary>
    public Guid? CurrentMappingId { get; set; }
    /// <summary>
    /// We will synchronize all items during the first synchronization
    /// </summary>
    public bool InitialSynchronization { get; set; }

    /// <summary>
    /// The incoming and outgoing sync details below are tracked separately, so each direction can
    /// run its own bulk sync.
    /// </summary>
    public ConnectOneToManyStatus OneToManyStatus { get; set; }
    /// <summary>
    /// Incomiing sync details
    /// </summary>
    public Guid? IncomingSyncId { get; set; }
    public DateTime? IncomingSyncDate { get; set; }
    public BulkSyncType IncomingSyncType { get; set; }
    /// <summary>
    /// Outgoing sync details
    /// </summary>
    public Guid? OutgoingSyncId { get; set; }
    public DateTime? OutgoingSyncDate { get; set; }
    public BulkSyncType OutgoingSyncType { get; set; }
  }
}
