/*
 * Holds a user's Id and name; it has no Route attribute, and its members use Description
 * attributes instead of ApiMember.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Project
{
    [DataContract]
    [Api]
    public class UserRequest : IRequestDto
    {
        [DataMember(Name = "Id")]
        [Description("The ID of the user")]
        public int Id { get; set; }

        [DataMember(Name = "Name")]
        [Description("The name of the user")]
        public string Name { get; set; }
    }
}
