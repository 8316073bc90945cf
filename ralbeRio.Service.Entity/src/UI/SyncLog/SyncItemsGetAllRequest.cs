#region Using

using System.Collections.Generic;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Domain;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.UI.SyncLog
{
    /// <summary>
    /// Define the request parameters for GetAll sync items
    /// </summary>
    [DataContract]
    [Route("/ui/log/syncitems", "GET")]
    public class SyncItemsGetAllRequest : IRequestDto, IRelatedTo<SyncItem>, IReturn<SyncItemResponseCollection>, IRequestAll, ISortingDto, IOutputFormatDto, IFilterDto, IFilterIdDto, ISearchDto
    {
        #region Implementation of IOutputFormatDto

        /// <summary>
        /// The data format of the response
        /// </summary>
        [DataMember]
        [ApiMember(ParameterType = "query")]
        public string OutputFormat
        {
            // Unlike the connect DB log request, this type has no DateFrom or DateTo, so sync
            // items cannot be limited by date range.
            get;
            set;
        }

        #endregion

        #region Implementation of IRequestAll

        /// <summary>
        /// The number of entries to skip before return (of the filtered data)
        /// </summary>
        [DataMember]
        [ApiMember(ParameterType = "query")]
        public int? Offset
        {
            // Null means no offset was sent.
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
            // Null means no limit was sent.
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
        public bool SaveSettings
        {
            // Defaults to false when the query omits it, so settings are stored only on request.
            get;
            set;
        }

        #region Implementation of ISortingDto

        /// <summary>
        /// The array of sortable columns (a previously used array should be submitted to return a cached version if present instead of regenerating)
        /// </summary>
        [DataMember]
        [ApiMember(ParameterType = "query")]
        public List<string> Sorting
        {
            // May be null when no Sorting value is in the query.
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
            // Nullable so that "no saved filter" differs from id 0.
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
            // Empty or null means all columns. The list is comma separated.
            get;
            set;
        }

        #endregion
    }
}
