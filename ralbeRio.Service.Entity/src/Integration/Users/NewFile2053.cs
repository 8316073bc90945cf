/*
 * Defines the contract for GET /integration/users. The request takes no parameters and is answered
 * with a ResponseUserCollection that holds collection metadata and a list of UsersResponse items.
 */
using ZALNETIA.Common;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.Integration.Users
{
    [DataContract]
    [Api]
    public class ResponseUserCollection : IResponseDto
    {
        /// <summary>
        /// Both members are marked IsRequired, so the contract expects Metadata and Results in
        /// every serialized response, even when the list is empty.
        /// </summary>
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        [DataMember(Name ="Results", IsRequired = true)]
        [Description("An array of users")]
        public List<UsersResponse> Results { get; set; }
    }
    
    [DataContract]
    [Api]
    [Route("/integration/users", "GET", Summary = "Returns the list of users", Notes = "")]
    public class UsersGetRequest : IRequestDto, IReturn<ResponseUserCollection>
    {
    }
}
