#region Using

using System;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.Integration.Instances.ById
{
    /// <summary>
    /// Keyed by an int id through IEntityIdSpecificDto&lt;int&gt;, while the routes in this
    /// namespace use Guid ids. It also holds a plain Password next to PasswordStored, and it has no
    /// serialization attributes.
    /// </summary>
    public class InstancesByIdGetResponse : IEntityIdSpecificDto<int>
    {

        /// <summary>
        /// Instance ID.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Instance type
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Instance name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Is active
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// Url
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// Login
        /// </summary>
        public string Login { get; set; }

        /// <summary>
        /// Password
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Password Stored
        /// </summary>
        public bool PasswordStored { get; set; }
    }
}
