#region Using

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.UI.SyncLog
{
    /// <summary>
    /// Define the request parameters for GetAll connect db log entries
    /// </summary>
    [DataContract]
    [Route("/ui/log/connectdblog", "GET")]
    public class ConnectDbLogGetAllRequest : IRequestAll, IRequestDto, IReturn<ConnectDbLogResponseCollection>, IRelatedTo<ZALNETIA.Common.Domain.Connector.ConnectDbLog>, ISortingDto, IOutputFormatDto, IFilterDto, IFilterIdDto, ISearchDto, IPeriodOffsetDto
    {
        #region Implementation of IRequestAll

        /// <summary>
        /// The number of entries to skip before return (of the filtered data)
        /// </summary>
        [DataMember]
        [ApiMember(ParameterType = "query")]
        public int? Offset
        {
            // Null means the client sent no offset, which is distinct from an explicit 0.
            get;
            set;
        }

        /// <summary>
        /// The maximum number of entries to return
        /// </summary>
        [DataMember]
        [ApiMember(ParameterType = "query")]
        public int? Limit
        {
            // Null means no limit was sent. Together with Offset it selects a page, e.g. Offset 40
            // and Limit 20 give entries 41 to 60 of the filtered data.
            get;
            set;
        }

        #endregion

        /// <summary>
        /// Should be used for UI
        /// Clients will send userSettings as part of the request so it can be stored for that user
        /// </summary>
        [DataMember(Name = "SaveSettings")]
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        public bool SaveSettings { get; set; }

        #region Implementation of ISortingDto

        /// <summary>
        /// The array of sortable columns (a previously used array should be submitted to return a cached version if present instead of regenerating
        /// </summary>
        [DataMember]
        [ApiMember(ParameterType = "query")]
        public List<string> Sorting
        {
            // Each entry names a sortable column. The list may be null when the query string has
            // no Sorting value.
            get;
            set;
        }

        #endregion

        #region Implementation of IOutputFormatDto

        /// <summary>
        /// The data format of the response
        /// </summary>
        [DataMember]
        [ApiMember(ParameterType = "query")]
        public string OutputFormat
        {
            // A free string, so an unrecognised format is not rejected at binding time.
            get;
            set;
        }

        #endregion

        #region Implementation of IFilterDto

        /// <summary>
        /// The data filter query string
        /// </summary>
        [DataMember]
        [ApiMember(ParameterType = "query")]
        public string Filter
        {
            // Filter, FilterId and the search fields all bind independently, so a request may
            // carry several of them at once.
            get;
            set;
        }

        #endregion

        #region Implementation of IFilterIdDto

        /// <summary>
        /// The Id of a saved filtered to be applied to the results
        /// </summary>
        [DataMember]
        [ApiMember(ParameterType = "query")]
        public int? FilterId
        {
            // Nullable so that "no saved filter" is not confused with a filter whose id is 0.
            get;
            set;
        }

        #endregion

        #region Implementation of ISearchDto

        /// <summary>
        /// The text to search
        /// </summary>
        [DataMember]
        [ApiMember(ParameterType = "query")]
        public string SearchWhat
        {
            get;
            set;
        }

        /// <summary>
        /// comma separated list of columns to search within (no value will default to all columns)
        /// </summary>
        [DataMember]
        [ApiMember(ParameterType = "query")]
        public string SearchWhere
        {
            // Empty or null searches all columns. Column names are split on commas, e.g.
            // "Message,Details".
            get;
            set;
        }

        #endregion

        #region Implementation of IPeriodOffsetDto

        /// <summary>
        /// Filter the results from the specified date
        /// </summary>
        [DataMember]
        [ApiMember(ParameterType = "query")]
        public DateTimeOffset? DateFrom { get; set; }

        /// <summary>
        /// Filter the results to the specified date
        /// </summary>
        [DataMember]
        [ApiMember(ParameterType = "query")]
        public DateTimeOffset? DateTo { get; set; }

        #endregion
    }
}
