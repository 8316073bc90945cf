/*
 * List response for the instance projects GET, pairing CollectionResponseMetadata with project id
 * and name entries.
 */
#region

using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.Integration.Instances.ById.Projects
{
    [DataContract]
    [Api]
    public class ResponseInstancesByIdProjectsCollection : IResponseDto
    {
        #region Properties

        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// Marked IsRequired in the data contract, as Metadata is.
        /// </summary>
        [DataMember(Name = "Results", IsRequired = true)]
        [Description("An array of projects")]
        public List<InstancesByIdProjectsGetResponse> Results { get; set; }

        #endregion
    }
}
