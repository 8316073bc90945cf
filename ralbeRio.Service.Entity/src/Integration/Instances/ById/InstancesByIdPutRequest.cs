/*
 * Request DTO for PUT /integration/instances/{Id}. It carries the editable instance fields in the
 * body, with the Guid Id taken from the path. The declared reply type is InstancesResponseFull.
 */
#region Using

using System;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.ComponentModel;
using System.Runtime.Serialization;

#endregion

namespace ralbeRio.Service.Entity.Integration.Instances.ById
{
    /// <summary>
    /// The members match the PATCH request except that IsActive is a plain bool. An omitted
    /// IsActive therefore deserializes as false and cannot be told apart from an explicit false,
    /// while omitted strings arrive as null. There is no Type member, so this request has no way to
    /// carry a change of an instance's type. Secret and Password only flow in, because
    /// InstancesResponseFull returns PasswordStored rather than either value.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/integration/instances/{Id}", "PUT", Summary = "Updates the fields of an instance", Notes = "The instance with the specified ID must exist. The authenticating user must have the Update privilege for the instance")]
    public class InstancesByIdPutRequest : IRequestDto, IEntityIdSpecificDto<Guid>, IReturn<InstancesResponseFull>
    {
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
        /// Is active.
        /// </summary>
        [DataMember(Name = "IsActive")]
        [Description("Specifies whether the instance is active")]
        public bool IsActive { get; set; }

        /// <summary>
        /// Url.
        /// </summary>
        [DataMember(Name = "Url")]
        [Description("The url of the instance")]
        public string Url { get; set; }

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

        /// <summary>
        /// Instance ID
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The unique identifier of the instance", ParameterType = "path", IsRequired = true)]
        public Guid Id { get; set; }
    }
}
