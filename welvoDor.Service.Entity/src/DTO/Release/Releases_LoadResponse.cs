/*
 * Response to a single release load. It returns one Release under the element name
 * Releases_LoadResult.
 */
namespace welvoDor.Service.Entity.DTO.Release
{
    using ZALNETIA.Common.Constants;
    using welvoDor.Service.Entity.DataObjects;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using welvoDor.Service.Entity.Common.DTO.Interfaces;

    [DataContract(Namespace = "http://www.testsuite.example/")]
    public class Releases_LoadResponse : ILoadResponse<Release>
    {
        /// <summary>
        /// This is a reference type, so it is null when the element is absent.
        /// </summary>
        [DataMember(Name = "Releases_LoadResult")]
        public Release Result { get; set; }
    }
}
