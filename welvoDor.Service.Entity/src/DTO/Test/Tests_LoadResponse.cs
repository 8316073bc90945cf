/*
 * Reply to Tests_Load carrying a single Test object under the element name Tests_LoadResult.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.DataObjects;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.Test
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Tests_LoadResponse : ILoadResponse<Entity.DataObjects.Test>
    {
        [DataMember(Name = "Tests_LoadResult")]
        public Entity.DataObjects.Test Result { get; set; }
    }
}
