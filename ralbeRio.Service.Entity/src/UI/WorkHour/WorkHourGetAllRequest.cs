using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;


// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.UI.WorkHour
{
    /// <inheritdoc />
    [DataContract]
    [Api(Description = "WorkHour service")]
    [Route("/ui/projects/{ProjectId}/workhours", "GET")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.WorkHour)]
    public class WorkHourGetAllRequest : IReturn<WorkHourResponseCollection>, IRequestAll, IProjectSpecificDto, IRelatedTo<ZALNETIA.Common.Domain.WorkHour>, ISortingDto
    {
        /// <summary>
        ///     ProjectId
        /// </summary>
        /// <value>ProjectId</value>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        ///     EntityCode
        /// </summary>
        /// <value>EntityCode</value>
        [DataMember(Name = "EntityCode", IsRequired = true)]
        [ApiMember(Name = "EntityCode", ParameterType = "query", IsRequired = true)]
        public string EntityCode { get; set; }
        
        /// <summary>
        ///     UserId
        /// </summary>
        /// <value>UserId</value>
        [DataMember(Name = "UserId", IsRequired = true)]
        [ApiMember(Name = "UserId", ParameterType = "query", IsRequired = true)]
        public int UserId { get; set; }
        
        /// <summary>
        ///     StartDate
        /// </summary>
        /// <value>StartDate</value>
        [DataMember(Name = "StartDate", IsRequired = true)]
        [ApiMember(Name = "StartDate", ParameterType = "query", IsRequired = true)]
        public DateTime StartDate { get; set; }
        
        /// <summary>
        ///     EndDate
        /// </summary>
        /// <value>EndDate</value>
        [DataMember(Name = "EndDate", IsRequired = true)]
        [ApiMember(Name = "EndDate", ParameterType = "query", IsRequired = true)]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Start index (zero based) of first result.
        /// If max results specified, result includes paging metadata, and can then be used to fetch additional results via Offset
        /// </summary>
        /// <value>
        /// Start index (zero based) of first result.
        /// If max results specified, result includes paging metadata, and can then be used to fetch additional results via Offset
        /// </value>
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", ParameterType = "query")]
        public int? Offset { get; set; }

        /// <summary>
        /// Max number of results to return.
        /// If max results specified, result includes paging metadata, and can then be used to fetch additional results via Offset
        /// </summary>
        /// <value>
        /// Max number of results to return.
        /// If max results specified, result includes paging metadata, and can then be used to fetch additional results via Offset
        /// </value>
        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", ParameterType = "query")]
        public int? Limit { get; set; }
        
        /// <summary>
        /// Optional query flag. It is a plain bool, so a request that omits it binds as false and
        /// cannot be told apart from one that sends false explicitly.
        /// </summary>
        [DataMember(Name = "SaveSettings")]
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        public bool SaveSettings { get; set; }

        /// <summary>
        /// Optional list of sort entries, read from the query string and exposed through
        /// ISortingDto. It stays null when the parameter is absent, so code reading it must treat
        /// null and an empty list alike. The entry format is not checked here.
        /// </summary>
        [DataMember(Name = "Sorting")]
        [ApiMember(Name = "Sorting",  ParameterType = "query")]
        public List<string> Sorting { get; set; }
    }
}
