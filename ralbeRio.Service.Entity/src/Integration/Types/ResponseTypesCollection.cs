/*
 * Envelope for the reply to GET /integration/types.
 */
#region Using

using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.ComponentModel;

#endregion

namespace ralbeRio.Service.Entity.Integration.Types
{
    /// <summary>
    /// Same shape as the instance collection: a required CollectionResponseMetadata beside a
    /// required Results list, here made of TypesResponse entries that each hold a name and a logo.
    /// </summary>
    [DataContract]
    [Api]
    public class ResponseTypesCollection : IResponseDto
    {
        /// <summary>
        /// Metadata
        /// </summary>
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// Results
        /// </summary>
        [DataMember(Name = "Results", IsRequired = true)]
        [Description("An array of types")]
        public List<TypesResponse> Results { get; set; }
    }
}
