/*
 * Reply to User_GetIdByEmail returning the id as an integer under User_GetIdByEmailResult.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.User
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class User_GetIdByEmailResponse : IResponseDto
    {
        [DataMember(Name = "User_GetIdByEmailResult")]
        public int Result { get; set; }
    }
}
