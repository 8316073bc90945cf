using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;


// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.UI.WorkHour
{
    /// <inheritdoc />
    [DataContract]
    [Api]
    public class WorkHourResponseCollection : IResponseDto
    {
        /// <value>Pagination Information</value>
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <value>Workhour Information</value>
        [DataMember(Name = "Results", IsRequired = true)]
        public List<WorkHourResponseSingle> Results { get; set; }
    }
}
