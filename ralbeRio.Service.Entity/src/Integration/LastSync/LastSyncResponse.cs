/*
 * Reports when the last synchronization happened, as a nullable timestamp plus a readable
 * elapsed-time text.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.LastSync
{
    [DataContract]
    [Api]
    public class LastSyncResponse : IResponseDto
    {
        /// <summary>
        /// Nullable, so the reply can omit a time; DateTimeOffset carries its UTC offset along with
        /// the moment.
        /// </summary>
        [DataMember(Name = "LastSyncTime")]
        [Description("Time of the last synchronization")]
        public DateTimeOffset? LastSyncTime { get; set; }

        [DataMember(Name = "LastSyncTimeAgo")]
        [Description("Text description of time period left from the last synchronization")]
        public string LastSyncTimeAgo { get; set; }
    }
}
