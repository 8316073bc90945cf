/*
 * Reports the succeeded part of a bulk operation as a Count together with the Ids of the entities
 * that were handled.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.BulkOperations.Response
{
    public class SucceededResult : IResponseDto
    {
        [DataMember(Name = "Count")]
        [Description("Count of succeeded operations")]
        public int Count { get; set; }

        /// <summary>
        /// Count is set separately from this array, and nothing in this type keeps Count equal to
        /// Ids.Length.
        /// </summary>
        [DataMember(Name = "Ids")]
        [Description("Entities's Ids")]
        public int[] Ids { get; set; }
    }
}
