/*
 * One entry in the user mapping list response, pairing an internal user's email with an external
 * user's email.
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
    public class InstancesByIdUserMappingResponse : IResponseDto
    {
        #region Properties

        /// <summary>
        /// Users on both sides are matched by email strings rather than by ids.
        /// </summary>
        [DataMember(Name = "InternalUserEmail")]
        [Description("The email of the internal user")]
        public string InternalUserEmail { get; set; }

        [DataMember(Name = "ExternalUserEmail")]
        [Description("The email of the external user")]
        public string ExternalUserEmail { get; set; }

        #endregion
    }
}
