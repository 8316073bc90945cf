/*
 * Holds the inputs shared by the linked-items listing endpoints: project and item IDs from the
 * path, optional paging, and listing settings such as entity code, link-as value and sort keys.
 * Entity-specific subclasses add only their route and entity-code attributes.
 */
using System.Collections.Generic;

using ServiceStack;
using ServiceStack.ServiceHost;

using ZALNETIA.Common.Constants;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common.Attributes;

namespace ralbeRio.Service.Entity.UI.LinkedItem
{
    public class LinkedItemsListingBaseGetRequest : IRequestAll, ISortingDto, IProjectSpecificDto
    {
        /// <summary>
        /// ProjectId and Id bind from the {ProjectId} and {Id} segments of each subclass's route.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        // Pagination
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", ParameterType = "query")]
        public int? Offset { get; set; }

        /// <summary>
        /// Offset and Limit are nullable, so a null means the client sent no value, which is
        /// different from sending 0.
        /// </summary>
        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", ParameterType = "query")]
        public int? Limit { get; set; }
        // END: Pagination

        // Settings
        public bool SaveSettings { get; set; }

        [DataMember(Name = "LinkedEntityCode")]
        [ApiMember(Name = "LinkedEntityCode", ParameterType = "query", IsRequired = true)]
        public string LinkedEntityCode { get; set; }

        [DataMember(Name = "LinkedAs")]
        [ApiMember(Name = "LinkedAs", ParameterType = "query")]
        public string LinkedAs { get; set; }

        /// <summary>
        /// A list, so one request can carry more than one sort key.
        /// </summary>
        [DataMember(Name = "Sorting")]
        [ApiMember(Name = "Sorting", ParameterType = "query")]
        public List<string> Sorting { get; set; }
        // END: Setitings

    }
}
