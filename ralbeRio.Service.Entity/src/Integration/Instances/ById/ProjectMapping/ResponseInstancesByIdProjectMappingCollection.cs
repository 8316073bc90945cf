/*
 * List response for the project mapping GET. It wraps CollectionResponseMetadata and one
 * InstancesByIdProjectMappingResponse entry per project pair.
 */
#region

using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.Integration.Instances.ById.ProjectMapping
{
    [DataContract]
    [Api]
    public class ResponseInstancesByIdProjectMappingCollection : IResponseDto
    {
        #region Properties

        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// Marked IsRequired, as Metadata is, so the contract expects both members in the response.
        /// </summary>
        [DataMember(Name = "Results", IsRequired = true)]
        [Description("An array of project mapping")]
        public List<InstancesByIdProjectMappingResponse> Results { get; set; }

        #endregion
    }
}
