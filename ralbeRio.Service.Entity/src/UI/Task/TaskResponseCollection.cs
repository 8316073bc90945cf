/*
 * Wraps TaskResponseSingle entries in Results together with a CollectionResponseMetadata block.
 * Both members are marked IsRequired, so a DataContract deserializer rejects a payload missing
 * either one.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Task
{
    [DataContract]
    [Api]
    public class TaskResponseCollection : IResponseDto
    {
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        [DataMember(Name = "Results", IsRequired = true)]
        public List<TaskResponseSingle> Results { get; set; }
    }
}
