/*
 * Pagination numbers for a list response: how many items came back, where the page started, the
 * requested page size and the overall total.
 */
using System.Diagnostics.CodeAnalysis;
using ServiceStack.ServiceHost;

namespace AlmeVia.Service.Entity.Common
{
    public class ResultSetMetadata
    {
        /// <summary>
        /// CollectionResponseBase starts this at 0, along with Total.
        /// </summary>
        [ApiMember(Name = "Count",
            Description = "The number of returned items",
            ParameterType = "body",
            DataType = "int",
            IsRequired = false)]
        public int Count { get; set; }

        [ExcludeFromCodeCoverage]
        [ApiMember(Name = "Offset",
            Description = "The offset of the first item requested",
            ParameterType = "body",
            DataType = "int",
            IsRequired = false)]
        public int Offset { get; set; }

        /// <summary>
        /// Nullable, unlike Offset, so a missing limit stays distinct from a limit of 0.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [ApiMember(Name = "Limit",
            Description = "The maximum number of items requested",
            ParameterType = "body",
            DataType = "int",
            IsRequired = false)]
        public int? Limit { get; set; }

        /// <summary>
        /// Kept separate from Count; nothing here links the two values or checks Count against
        /// Limit.
        /// </summary>
        [ApiMember(Name = "Total",
            Description = "The total number of items",
            ParameterType = "body",
            DataType = "int",
            IsRequired = false)]
        public int Total { get; set; }
    }
}
