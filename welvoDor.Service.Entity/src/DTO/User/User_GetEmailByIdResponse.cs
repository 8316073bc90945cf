/*
 * Reply to User_GetEmailById returning the address as text under User_GetEmailByIdResult.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.User
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class User_GetEmailByIdResponse : IResponseDto
    {
        [DataMember(Name = "User_GetEmailByIdResult")]
        public string Result { get; set; }
    }
}
