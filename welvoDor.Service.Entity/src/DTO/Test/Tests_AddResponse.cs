/*
 * Reply to Tests_Add holding one integer, written under the element name Tests_AddResult rather
 * than Result.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.Test
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Tests_AddResponse : IAddResponse
    {
        [DataMember(Name = "Tests_AddResult")]
        public int Result { get; set; }
    }
}
