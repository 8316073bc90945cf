/*
 * Plain request DTO that maps POST /integration/instances to a body of instance fields. It has no
 * DataContract, no interfaces and no declared reply type.
 */
#region Using

using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.ComponentModel;

#endregion

namespace ralbeRio.Service.Entity.Integration.Instances
{
    /// <summary>
    /// Without DataContract, every public property is serialized under its own name. Compared with
    /// InstancesByIdPostRequest, it declares the same verb and path but has no Secret member.
    /// IsActive is a plain bool, so an omitted value reads as false.
    /// </summary>
    [Route("/integration/instances", "POST", Summary = "Creates a new instance", Notes = "")]
    public class InstancesPostRequest
    {
        /// <summary>
        /// Instance type.
        /// </summary>
        [Description("The type of the instance")]
        public string Type { get; set; }

        /// <summary>
        /// Instance name.
        /// </summary>
        [Description("The name of the instance")]
        public string Name { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        [Description("The description of the instance")]
        public string Description { get; set; }

        /// <summary>
        /// Is active.
        /// </summary>
        [Description("Specifies whether the instance is active")]
        public bool IsActive { get; set; }

        /// <summary>
        /// Url.
        /// </summary>
        [Description("The url of the instance")]
        public string Url { get; set; }

        /// <summary>
        /// Login
        /// </summary>
        [Description("The login to access the instance")]
        public string Login { get; set; }

        /// <summary>
        /// Password
        /// </summary>
        [Description("The password to access the instance")]
        public string Password { get; set; }
    }
}
