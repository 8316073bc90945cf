/*
 * Reports the failed part of a bulk operation as a Count together with an Errors array of Error
 * entries.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.BulkOperations.Response
{
    public class FailedResult : IResponseDto
    {
        [DataMember(Name = "Count")]
        [Description("Count of failed operations")]
        public int Count { get; set; }

        /// <summary>
        /// Count is set separately from this array, and nothing in this type keeps Count equal to
        /// Errors.Length.
        /// </summary>
        [DataMember(Name = "Errors")]
        [Description("Information about errors")]
        public Error[] Errors { get; set; }
    }
}
