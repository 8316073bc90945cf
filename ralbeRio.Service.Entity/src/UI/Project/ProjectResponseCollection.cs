/*
 * Carries a list of single-project responses together with collection metadata. Both members are
 * marked required in the data contract, so serializers that honour IsRequired expect each field to
 * be present.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Project
{

    [DataContract]
    [Api]
    public class ProjectResponseCollection : IResponseDto
    {

        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }
    
        [DataMember(Name = "Results", IsRequired = true)]
        public List<ProjectResponseSingle> Results { get; set; }
    

    }

}
