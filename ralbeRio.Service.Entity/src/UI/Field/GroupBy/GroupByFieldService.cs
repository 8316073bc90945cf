using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Field.GroupBy
{
    #region class GroupByFieldResponse

    /// <summary>
    /// One field that can be used for grouping. Name identifies the column and Caption is the text
    /// shown to the user.
    /// </summary>
    [DataContract]
    [Api]
    public class GroupByFieldResponse : IResponseDto
    {
        /// <summary>
        /// The name of column.
        /// </summary>
        [DataMember(Name = "Name")]
        [Description("The name of column")]
        public string Name { get; set; }

        /// <summary>
        /// The caption of column.
        /// </summary>
        [DataMember(Name = "Caption")]
        [Description("The caption of column")]
        public string Caption { get; set; }
    }
    #endregion

    #region class GroupingValuesResponse

    /// <summary>
    /// One distinct value of a grouped field, with the number of records that hold it. For example,
    /// Value "Passed" with Count 12 means 12 records have that value.
    /// </summary>
    [DataContract]
    [Api]
    public class GroupingValuesResponse : IResponseDto
    {
        /// <summary>
        /// The value.
        /// </summary>
        [DataMember(Name = "Value")]
        [Description("Value for grouping")]
        public string Value { get; set; }

        /// <summary>
        /// The count.
        /// </summary>
        [DataMember(Name = "Count")]
        [Description("Count of value occurs")]
        public int Count { get; set; }
    }

    #endregion

    #region class ResponseGroupByFieldCollection

    /// <summary>
    /// The response group by field collection.
    /// </summary>
    [DataContract]
    [Api]
    public class ResponseGroupByFieldCollection : IResponseDto
    {
        /// <summary>
        /// Additional information describing the results.
        /// </summary>
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// An array of fields.
        /// </summary>
        [DataMember(Name = "Results", IsRequired = true)]
        [Description("An array of fields")]
        public List<GroupByFieldResponse> Results { get; set; }
    }
    #endregion

    #region class ResponseGroupingValuesCollection

    /// <summary>
    /// The response grouping values collection.
    /// </summary>
    [DataContract]
    [Api]
    public class ResponseGroupingValuesCollection : IResponseDto
    {
        /// <summary>
        /// Gets or sets Metadata.
        /// </summary>
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// Gets or sets GroupBy result
        /// </summary>
        [DataMember(Name = "Results", IsRequired = true)]
        [Description("An array of values")]
        public List<GroupingValuesResponse> Results { get; set; }
    }
    #endregion
}
