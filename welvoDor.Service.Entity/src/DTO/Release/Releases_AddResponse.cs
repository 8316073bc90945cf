/*
 * Response to a release add, returning one integer as Releases_AddResult.
 */
namespace welvoDor.Service.Entity.DTO.Release
{
    using ZALNETIA.Common.Constants;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using welvoDor.Service.Entity.Common.DTO.Interfaces;

    [DataContract(Namespace = "http://www.testsuite.example/")]
    public class Releases_AddResponse : IAddResponse
    {
        /// <summary>
        /// This is a value type, so it reads 0 when the element is absent.
        /// </summary>
        [DataMember(Name = "Releases_AddResult")]
        public int Result { get; set; }
    }
}
