/*
 * Declares three password reset calls, each carrying the INoAuthDto marker and none returning a
 * body. A POST names the account by email, a GET checks a reset token passed in the query string,
 * and a POST submits that token together with the new password. The token string is what links the
 * check to the final reset.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.ComponentModel;

namespace ralbeRio.Service.Entity.Login.ResetPassword
{
    [DataContract]
    [Api]
    [Route("/login/checkresettoken", "GET")]
    public class LoginCheckResetToken : IRequestDto, IReturnVoid, INoAuthDto
    {
        /// <summary>
        /// Marked required both in the contract and in the API description as a query parameter, as
        /// in GET /login/checkresettoken?Token=abc.
        /// </summary>
        [DataMember(Name = "Token", IsRequired = true)]
        [ApiMember(Name = "Token", ParameterType = "query", IsRequired = true)]
        public string Token { get; set; }
    }

    [DataContract]
    [Api]
    [Route("/login/requestreset", "POST")]
    public class LoginRequestResetPasswordPostRequest : IRequestDto, IReturnVoid, INoAuthDto
    {
        [DataMember(Name = "Email")]
        [Description("An Email of user of which password reset is needed")]
        public string Email { get; set; }
    }

    [DataContract]
    [Api]
    [Route("/login/resetpassword", "POST")]
    public class LoginResetPasswordPostRequest : IRequestDto, IReturnVoid, INoAuthDto
    {
        /// <summary>
        /// Unlike in the check request, Token here is not marked required and comes from the POST
        /// body.
        /// </summary>
        [DataMember(Name = "Token")]
        [Description("Recovery Token")]
        public string Token { get; set; }

        [DataMember(Name = "NewPassword")]
        [Description("New password")]
        public string NewPassword { get; set; }
    }
}
