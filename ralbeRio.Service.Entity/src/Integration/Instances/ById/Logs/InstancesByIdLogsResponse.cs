/*
 * One log record in ResponseInstancesByIdLogsCollection. It ties a message and its level to an
 * instance and to a pair of internal and external project ids.
 */
#region

using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.Integration.Instances.ById.Logs
{
    [DataContract]
    [Api]
    public class InstancesByIdLogsResponse : IResponseDto, IEntityIdSpecificDto<Guid>
    {
        #region Properties

        [DataMember(Name = "Id")]
        [Description("The unique identifier of the instance")]
        public Guid Id { get; set; }

        /// <summary>
        /// This is a string here, although the log request takes InternalProjectId as an int.
        /// </summary>
        [DataMember(Name = "InternalProjectId")]
        [Description("The unique identifier of the internal project")]
        public string InternalProjectId { get; set; }

        [DataMember(Name = "ExternalProjectId")]
        [Description("The unique identifier of the external project")]
        public string ExternalProjectId { get; set; }

        [DataMember(Name = "LogLevel")]
        [Description("The level of log")]
        public string LogLevel { get; set; }

        [DataMember(Name = "Message")]
        [Description("The message of log")]
        public string Message { get; set; }

        /// <summary>
        /// The only member without a Description; DateTimeOffset keeps the offset along with the
        /// time.
        /// </summary>
        [DataMember(Name = "DateCreated")]
        public DateTimeOffset DateCreated { get; set; }

        #endregion
    }
}
