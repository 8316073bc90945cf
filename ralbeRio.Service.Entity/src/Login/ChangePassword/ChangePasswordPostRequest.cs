/*
 * Declares the POST /login/changepassword request, which carries an email, the old password and
 * the new password in the body and gets no response body back.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.ComponentModel;

namespace ralbeRio.Service.Entity.Login.ChangePassword
{
    [DataContract]
    [Api]
    [Route("/login/changepassword", "POST")]
    public class ChangePasswordPostRequest : IRequestDto, IReturnVoid, INoAuthDto
    {
        /// <summary>
        /// None of the three members sets IsRequired, so an omitted field deserializes as null and
        /// nothing in this type rejects it.
        /// </summary>
        [DataMember(Name = "Email")]
        [Description("User email")]
        public string Email { get; set; }

        [DataMember(Name = "OldPassword")]
        [Description("Old password")]
        public string OldPassword { get; set; }

        [DataMember(Name = "NewPassword")]
        [Description("New password")]
        public string NewPassword { get; set; }
    }
}
