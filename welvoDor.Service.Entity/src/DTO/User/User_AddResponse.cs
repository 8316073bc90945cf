/*
 * Reply to User_Add holding one integer under the element name User_AddResult.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.User
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class User_AddResponse : IResponseDto
    {
        [DataMember(Name = "User_AddResult")]
        public int Result { get; set; }
    }
}
