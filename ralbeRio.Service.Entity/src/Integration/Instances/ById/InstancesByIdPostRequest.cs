/*
 * Request DTO for POST /integration/instances that describes a new instance through its body
 * fields. Unlike the PUT, PATCH, GET and DELETE instance requests, it has no Id member. Its
 * declared reply is InstancesResponseFull.
 */
#region Using

using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.ComponentModel;
using System.Runtime.Serialization;

#endregion

namespace ralbeRio.Service.Entity.Integration.Instances.ById
{
    /// <summary>
    /// No member is marked IsRequired, so any field may be absent. Strings then stay null, and
    /// IsActive, a plain bool, falls back to false. Type is accepted here but not on the PUT or
    /// PATCH requests. Secret and Password go in but never come back; the response reports only
    /// PasswordStored.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/integration/instances", "POST", Summary = "Creates a new instance", Notes = "")]
    public class InstancesByIdPostRequest : IRequestDto, IReturn<InstancesResponseFull>
    {
        /// <summary>
        /// Instance type.
        /// </summary>
        [DataMember(Name = "Type")]
        [Description("The type of the instance")]
        public string Type { get; set; }

        /// <summary>
        /// Instance name.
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
        /// Url.
        /// </summary>
        [DataMember(Name = "Url")]
        [Description("The url of the instance")]
        public string Url { get; set; }

        /// <summary>
        /// Is active.
        /// </summary>
        [DataMember(Name = "IsActive")]
        [Description("Specifies whether the instance is active")]
        public bool IsActive { get; set; }

        /// <summary>
        /// Secret
        /// </summary>
        [DataMember(Name = "Secret")]
        [Description("The secret of the instance")]
        public string Secret { get; set; }

        /// <summary>
        /// Login
        /// </summary>
        [DataMember(Name = "Login")]
        [Description("The login to access the instance")]
        public string Login { get; set; }

        /// <summary>
        /// Password
        /// </summary>
        [DataMember(Name = "Password")]
        [Description("The password to access the instance")]
        public string Password { get; set; }
    }
}
