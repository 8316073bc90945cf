/*
 * Wraps a set of person records, with Metadata as a CollectionResponseMetadata and Results as a
 * list of PersonResponseSingle. Both members are marked IsRequired, so a DataContractSerializer
 * rejects a payload that lacks either one.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Person
{
    [DataContract]
    [Api]
    public class PersonResponseCollection : IResponseDto
    {
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        [DataMember(Name = "Results", IsRequired = true)]
        public List<PersonResponseSingle> Results { get; set; }
    }
}
