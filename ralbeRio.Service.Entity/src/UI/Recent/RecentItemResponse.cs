/*
 * Defines the reply shape that all of the recent and recent-created requests in this area return:
 * a collection carrying list metadata and one entry per item, where each entry gives its entity
 * code, numeric ID and title.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Recent
{


    #region Responses

    [DataContract]
    [Api]
    public class RecentItemResponse : IEntityIdSpecificDto<int>
    {
        /// <summary>
        /// This is a plain string here, whereas the requests carry their entity code as an
        /// attribute constant.
        /// </summary>
        [DataMember(Name = "EntityCode")]
        [Description("The entity code of the item")]
        public string EntityCode { get; set; }
        [DataMember(Name = "Id")]
        [Description("The id of the item")]
        public int Id { get; set; }
        [DataMember(Name = "Title")]
        [Description("The title of the item")]
        public string Title { get; set; }
    }

    [DataContract]
    [Api]
    public class ResponseRecentItemCollection : IResponseDto
    {
        /// <summary>
        /// Metadata and Results are both marked required in the data contract.
        /// </summary>
        [DataMember(Name = "Metadata", IsRequired = true)]
        public Common.CollectionResponseMetadata Metadata { get; set; }

        [DataMember(Name = "Results", IsRequired = true)]
        [Description("An array of recent items")]
        public System.Collections.Generic.List<RecentItemResponse> Results { get; set; }
    }

    #endregion
}
