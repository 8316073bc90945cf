/*
 * Describes one user of an instance as returned by the users request. Id is a string, unlike the
 * int Id of UsersResponse, so the two user shapes are not interchangeable.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.Instances.ById.Users
{
    [DataContract]
    [Api]
    public class InstanceByIdUsersGetResponse : IResponseDto, IEntityIdSpecificDto<string>
    {
        [DataMember(Name = "Id")]
        [Description("The unique identifier of the user")]
        public string Id { get; set; }

        [DataMember(Name = "Email")]
        [Description("The email of the user")]
        public string Email { get; set; }

        [DataMember(Name = "Name")]
        [Description("The name of the user")]
        public string Name { get; set; }
    }
}
