/*
 * Reply to User_GetByProject carrying a sequence of User objects under the element name
 * User_GetByProjectResult.
 */
using System.Collections.Generic;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.DataObjects;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.User
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class User_GetByProjectResponse : IResponseDto
    {
        [DataMember(Name = "User_GetByProjectResult")]
        public IEnumerable<Entity.DataObjects.User> Result { get; set; }
    }
}
