/*
 * Links an internal user to an external user by email. It implements IRequestDto though no route
 * is attached, and serves as an item in SaveMappingPatchRequest and in the user mapping PUT.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.SaveMapping
{
    [DataContract]
    [Api]
    public class UserMapping : IRequestDto
    {
        [DataMember(Name = "InternalUserEmail")]
        [Description("The email value of the internal user")]
        public string InternalUserEmail { get; set; }

        [DataMember(Name = "ExternalUserEmail")]
        [Description("The email value of the external user")]
        public string ExternalUserEmail { get; set; }
    }
}
