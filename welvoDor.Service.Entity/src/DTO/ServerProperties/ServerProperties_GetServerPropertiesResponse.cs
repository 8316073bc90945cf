/*
 * Response holding one ServerProperty under ServerProperties_GetServerPropertiesResult. It
 * implements IResponseDto rather than a create, read, update or delete response interface.
 */
namespace welvoDor.Service.Entity.DTO.ServerProperties
{
    using ZALNETIA.Common.Constants;
    using DataObjects;
    using System.Runtime.Serialization;
    using welvoDor.Service.Entity.Common.DTO.Interfaces;
    
    [DataContract(Namespace = "http://www.testsuite.example/")]
    public class ServerProperties_GetServerPropertiesResponse : IResponseDto
    {
        /// <summary>
        /// This is a reference type, so it is null if the element is absent.
        /// </summary>
        [DataMember(Name = "ServerProperties_GetServerPropertiesResult")]
        public ServerProperty Result { get; set; }
    }
}
