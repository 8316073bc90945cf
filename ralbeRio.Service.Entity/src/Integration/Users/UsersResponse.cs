/*
 * Describes a user with an int Id, email and name. Its shape differs from
 * InstanceByIdUsersGetResponse only in using an int rather than a string Id.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.Users
{
    [DataContract]
    [Api]
    public class UsersResponse : IResponseDto, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "Id")]
        [Description("The Id of the user")]
        public int Id { get; set; }

        [DataMember(Name = "Email")]
        [Description("The email of the user")]
        public string Email { get; set; }

        [DataMember(Name = "Name")]
        [Description("The name of the user")]
        public string Name { get; set; }
    }
}
