/*
 * Defines POST /login/signedinusers, which takes a DeptId in the body and returns a
 * SignedInUsersResponse. That response lists the users reported as signed in, one
 * SignedInUserResponseSingle per entry, each with user ID, name, email, login time and machine.
 */
using System;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using System.Collections.Generic;
using ServiceStack.ServiceHost;
using System.ComponentModel;

namespace ralbeRio.Service.Entity.Login.SignedInUsers
{
    [DataContract]
    [Api]
    public class SignedInUserResponseSingle : IResponseDto
    {
        [DataMember(Name = "UserId")]
        [Description("ID of user")]
        public int UserId { get; set; }

        [DataMember(Name = "FullName")]
        [Description("FullName of user")]
        public string FullName { get; set; }

        [DataMember(Name = "Email")]
        [Description("Email of user")]
        public string Email { get; set; }

        /// <summary>
        /// A non-nullable DateTime, so every entry carries a login time, which defaults to
        /// DateTime.MinValue if it is never set.
        /// </summary>
        [DataMember(Name = "DateLogin")]
        [Description("DateLogin of login")]
        public DateTime DateLogin { get; set; }

        [DataMember(Name = "Machine")]
        [Description("Ip address")]
        public string Machine { get; set; }
    }

    [DataContract]
    [Api]
    [Route("/login/signedinusers", "POST")]
    public class SignedInUsersPostRequest : IRequestDto, IReturn<SignedInUsersResponse>, INoDeptSessionDto
    {
        /// <summary>
        /// Sent in the body, because the route has no {DeptId} segment.
        /// </summary>
        [DataMember(Name = "DeptId")]
        [Description("Auth DeptId")]
        public int DeptId { get; set; }
    }

    /// <summary>
    /// Has no [DataContract], unlike the request type and the list item type.
    /// </summary>
    public class SignedInUsersResponse : IResponseDto
    {
        [DataMember(Name = "Users")]
        [Description("List of currently signed in users")]
        public List<SignedInUserResponseSingle> Users { get; set; }
    }
}
