/*
 * Shapes the reply to any bulk operation in two parts: a SucceededResult holding a count and
 * entity ids, and a FailedResult holding a count and per-entity Error entries.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.BulkOperations.Response
{
    [DataContract]
    [Api(Description = "BulkOperations service")]
    public class BulkOperationsResponse : IResponseDto
    {
        [DataMember(Name = "Succeeded")]
        [Description("Information about succeeded results")]
        public SucceededResult Succeeded { get; set; }

        /// <summary>
        /// Either part may be null, because nothing in this type initializes Succeeded or Failed.
        /// </summary>
        [DataMember(Name = "Failed")]
        [Description("Information about failed results")]
        public FailedResult Failed { get; set; }
    }
}
