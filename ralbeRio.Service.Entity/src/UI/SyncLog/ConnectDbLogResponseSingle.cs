/*
 * One connect DB log entry as returned to the UI. It is keyed by a Guid rather than an int, and it
 * carries a DateTimeOffset creation time through IDateCreatedOffsetDto.
 */
#region Using

using System;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Domain.Connector;

#endregion

namespace ralbeRio.Service.Entity.UI.SyncLog
{
    /// <summary>
    /// Connect DB Log Response Single
    /// </summary>
    public class ConnectDbLogResponseSingle : IResponseDto, IRelatedTo<ConnectDbLog>, IEntityIdSpecificDto<Guid>, IEntityIdSpecificDto, IDateCreatedOffsetDto
    {
        #region Implementation of IEntityIdSpecificDto<Guid>

        /// <summary>
        /// The entity ID
        /// </summary>
        public Guid Id { get; set; }

        #endregion

        /// <summary>
        /// Nullable, so it is null when the entry holds no connect reference.
        /// </summary>
        public Guid? ConnectId { get; set; }

        public Guid? LinkedItemId { get; set; }

        public int LogLevel { get; set; }

        public string Message { get; set; }

        public DateTimeOffset DateCreated { get; set; }

        public string Details { get; set; }

        /// <summary>
        /// Internal side of the item mapping: the project and the id are nullable ints, and the
        /// entity code is a string.
        /// </summary>
        public int? InternalProjectId { get; set; }

        public string InternalEntityCode { get; set; }

        /// <summary>
        /// The external side keeps both the project and the id as strings, unlike the integer
        /// internal ones.
        /// </summary>
        public string ExternalProject { get; set; }

        public string ExternalEntityCode { get; set; }

        public int? InternalId { get; set; }

        public string ExternalId { get; set; }

        public string SubEntityCode { get; set; }

        public int ActionCode { get; set; }

        public string EntityType { get; set; }

    }
}
