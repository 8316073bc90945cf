/*
 * Request-side user mapping marked IRequestDto, with the same two email members as
 * InstancesByIdUserMappingResponse. No Route attribute is declared on this type.
 */
#region

using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.Integration.Instances.ById.UserMapping
{
    [DataContract]
    [Api]
    public class UserMapping : IRequestDto
    {
        /// <summary>
        /// Each side of the pair is identified by an email string, not by an id.
        /// </summary>
        [DataMember(Name = "InternalUserEmail")]
        [Description("The email of the internal user")]
        public string InternalUserEmail { get; set; }

        [DataMember(Name = "ExternalUserEmail")]
        [Description("The email of the external user")]
        public string ExternalUserEmail { get; set; }
    }
}
