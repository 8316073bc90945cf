/*
 * Describes POST /login/config, which sends an optional Domain and gets back login page settings:
 * an optional bulletin, display flags, extra string variables, a department ID and single sign-on
 * fields.
 */
using System;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using System.Collections.Generic;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Login.Config
{
    public class LoginConfigBulletinResponse : IResponseDto
    {
        public DateTime Date { get; set; }

        public string Text { get; set; }
    }

    [DataContract]
    [Api]
    [Route("/login/config", "POST")]
    public class LoginConfigPostRequest : IRequestDto, IReturn<LoginConfigResponse>, INoAuthDto
    {
        /// <summary>
        /// IsRequired = false lets the body leave out Domain, in which case it stays null.
        /// </summary>
        [DataMember(Name = "Domain", IsRequired = false)]
        public string Domain { get; set; }
    }

    public class LoginConfigResponse : IResponseDto
    {
        public LoginConfigBulletinResponse Bulletin { get; set; }
        public bool ShowRememberMe { get; set; }
        public Dictionary<string, string> AdditionalVars { get; set; }
        public bool ShowLinks { get; set; }

        /// <summary>
        /// An int, so an unset value serializes as 0 rather than being left out.
        /// </summary>
        public int DeptId { get; set; }

        public bool SsoEnabled { get; set; }

        public string SsoLink { get; set; }
    }
}
