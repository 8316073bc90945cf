/*
 * Wraps a list of single-release responses together with collection metadata in one serializable
 * reply body.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Release
{
    [DataContract]
    [Api]
    public class ResponseReleasesCollection : IResponseDto
    {
        [DataMember(Name = "Metadata")]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// Each element has the same shape as a single-release reply and is serialized under the
        /// name "Results".
        /// </summary>
        [DataMember(Name = "Results")]
        [System.ComponentModel.Description("An array of releases")]
        public List<ReleaseResponseSingle> Results { get; set; }
    }
}
