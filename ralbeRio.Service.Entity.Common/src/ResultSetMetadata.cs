/*
 * Describes one page of a collection result, serialized under fixed data member names.
 * CollectionResponseBase sets Count and Total to zero at construction.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Common
{
    /// <summary>
    /// Pagination information for a collection's result set
    /// </summary>
    [DataContract]
    [Api(Description = "Pagination information for the result set")]
    public class ResultSetMetadata
    {
        [DataMember(Name = "Count")]
        [Description("The number of returned items")]
        public int Count { get; set; }

        [DataMember(Name = "Offset")]
        [Description("The offset of the first item requested")]
        public int Offset { get; set; }

        /// <summary>
        /// Only Limit is nullable, so it can be absent while the other three members always hold a
        /// number.
        /// </summary>
        [DataMember(Name = "Limit")]
        [Description("The maximum number of items requested")]
        public int? Limit { get; set; }

        /// <summary>
        /// Total counts all items, not just this page: with Offset 50, Count 25 and Total 120,
        /// items 76 to 120 remain.
        /// </summary>
        [DataMember(Name = "Total")]
        [Description("The total number of items")]
        public int Total { get; set; }
    }
}
