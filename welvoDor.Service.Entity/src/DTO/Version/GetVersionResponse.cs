/*
 * Reply to GetVersion returning one string under the element name GetVersionResult.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.Version
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class GetVersionResponse : IResponseDto
    {
        [DataMember(Name = "GetVersionResult")]
        public string Result { get; set; }
    }
}
