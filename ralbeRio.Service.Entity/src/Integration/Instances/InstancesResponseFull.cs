/*
 * Full representation of an instance. It is the declared reply of the GET-by-Id, POST, PUT and
 * PATCH instance requests, and is also the element type of ResponseInstancesFullCollection.
 */
#region Using

using System;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.ComponentModel;

#endregion

namespace ralbeRio.Service.Entity.Integration.Instances
{
    /// <summary>
    /// Compared with InstancesResponse, it adds Url, Login and PasswordStored, and it uses
    /// DataContract so that only these DataMember properties serialize. Neither Password nor Secret
    /// is a member, so a stored credential never goes back out through this type; PasswordStored
    /// only tells whether one is held. Configured and IsActive are plain bools and default to false
    /// when unset. No member is marked IsRequired.
    /// </summary>
    [DataContract]
    [Api]
    public class InstancesResponseFull : IResponseDto, IEntityIdSpecificDto<Guid>
    {

        /// <summary>
        /// Instance ID.
        /// </summary>
        [DataMember(Name = "Id")]
        [Description("The unique identifier of the instance")]
        public Guid Id { get; set; }

        /// <summary>
        /// Instance type
        /// </summary>
        [DataMember(Name = "Type")]
        [Description("The type of the instance")]
        public string Type { get; set; }

        /// <summary>
        /// Instance name
        /// </summary>
        [DataMember(Name = "Name")]
        [Description("The name of the instance")]
        public string Name { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        [DataMember(Name = "Description")]
        [Description("The description of the instance")]
        public string Description { get; set; }

        /// <summary>
        /// Is active
        /// </summary>
        [DataMember(Name = "IsActive")]
        [Description("Specifies whether the instance is active")]
        public bool IsActive { get; set; }

        /// <summary>
        /// Configured
        /// </summary>
        [DataMember(Name = "Configured")]
        [Description("Specifies whether the instance is configured")]
        public bool Configured { get; set; }

        /// <summary>
        /// Url
        /// </summary>
        [DataMember(Name = "Url")]
        [Description("The url of the instance")]
        public string Url { get; set; }

        /// <summary>
        /// Login
        /// </summary>
        [DataMember(Name = "Login")]
        [Description("The login to access the instance")]
        public string Login { get; set; }

        /// <summary>
        /// Password Stored
        /// </summary>
        [DataMember(Name = "PasswordStored")]
        [Description("Specifies whether the instance's password is stored")]
        public bool PasswordStored { get; set; }
    }
}
