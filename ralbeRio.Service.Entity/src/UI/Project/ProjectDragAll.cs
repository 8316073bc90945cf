/*
 * Carries paging, grouping, filtering, search, sort and output options for listing projects,
 * posted to /ui/projects/getall and answered with a ProjectResponseCollection. Its members, names
 * and types match ProjectGetAllRequest one for one, so the same options reach the server through a
 * POST instead of a GET. A member added to or changed in one of the two classes needs the same
 * change in the other for both routes to accept the same input.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.UI.Project
{
    /// <summary>
    /// The route binds only POST, while the ApiMember entries below still document every member as
    /// a query parameter.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/getall", "POST")]
    [EntityCodeSpecificRequest(EntityCode.Project)]
    public class ProjectDragAll : IReturn<ProjectResponseCollection>, IRequestAll, IRelatedTo<ZALNETIA.Common.Domain.Project>
    {
        #region Properties

        /// <summary>
        /// Offset and Limit are nullable, so a missing value stays null rather than reading as 0,
        /// which keeps "not sent" apart from an explicit zero.
        /// </summary>
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", ParameterType = "query")]
        public int? Offset { get; set; }

        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", ParameterType = "query")]
        public int? Limit { get; set; }

        /// <summary>
        /// A plain bool, so it reads as false unless the caller sends it.
        /// </summary>
        [DataMember(Name = "SaveSettings")]
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        public bool SaveSettings { get; set; }

        /// <summary>
        /// Grouping comes as up to three field and value pairs numbered 1 to 3; each pair is two
        /// separate strings, and any that are left out stay null.
        /// </summary>
        [DataMember(Name = "GroupingField1")]
        [ApiMember(Name = "GroupingField1", ParameterType = "query")]
        public string GroupingField1 { get; set; }

        [DataMember(Name = "GroupingValue1")]
        [ApiMember(Name = "GroupingValue1", ParameterType = "query")]
        public string GroupingValue1 { get; set; }

        [DataMember(Name = "GroupingField2")]
        [ApiMember(Name = "GroupingField2", ParameterType = "query")]
        public string GroupingField2 { get; set; }

        [DataMember(Name = "GroupingValue2")]
        [ApiMember(Name = "GroupingValue2", ParameterType = "query")]
        public string GroupingValue2 { get; set; }

        [DataMember(Name = "GroupingField3")]
        [ApiMember(Name = "GroupingField3", ParameterType = "query")]
        public string GroupingField3 { get; set; }

        [DataMember(Name = "GroupingValue3")]
        [ApiMember(Name = "GroupingValue3", ParameterType = "query")]
        public string GroupingValue3 { get; set; }

        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", ParameterType = "query")]
        public string Filter { get; set; }

        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", ParameterType = "query")]
        public int? FilterId { get; set; }

        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", ParameterType = "query")]
        public string SearchWhere { get; set; }

        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", ParameterType = "query")]
        public string SearchWhat { get; set; }

        /// <summary>
        /// Null when no sort keys are sent; otherwise each entry is one string.
        /// </summary>
        [DataMember(Name = "Sorting")]
        [ApiMember(Name = "Sorting", ParameterType = "query")]
        public List<string> Sorting { get; set; }

        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", ParameterType = "query")]
        public bool? ShowInactive { get; set; }

        /// <summary>
        /// Free text; this class does not limit it to any set of values.
        /// </summary>
        [DataMember(Name = "OutputFormat")]
        [ApiMember(Name = "OutputFormat", ParameterType = "query")]
        public string OutputFormat { get; set; }

        #endregion
    }
}
