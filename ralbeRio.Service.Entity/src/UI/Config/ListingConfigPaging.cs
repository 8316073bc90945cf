/*
 * Serializable paging setting for a listing configuration that holds only the page size.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Config
{
    /// <summary>
    /// PageSize is a plain int, so it reads 0 when absent.
    /// </summary>
    [DataContract]
    [Api(Description = "Paging")]
    public class ListingConfigPaging
    {
        /// <summary>
        /// Number of items per page
        /// </summary>
		[DataMember(Name = "PageSize")]
		[Description("A size of page")]
		public int PageSize { get; set; }
    }
}
