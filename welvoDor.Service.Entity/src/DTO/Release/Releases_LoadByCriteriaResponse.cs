/*
 * Response to a release criteria load. It returns the matching releases as a sequence under
 * Releases_LoadByCriteriaResult.
 */
namespace welvoDor.Service.Entity.DTO.Release
{
    using ZALNETIA.Common.Constants;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using welvoDor.Service.Entity.Common.DTO.Interfaces;
    using welvoDor.Service.Entity.DataObjects;
    using System.Collections.Generic;

    [DataContract(Namespace = "http://www.testsuite.example/")]
    public class Releases_LoadByCriteriaResponse : ILoadByCriteriaResponse<Release>
    {
        /// <summary>
        /// Declared as IEnumerable, so callers should not assume a concrete list type.
        /// </summary>
        [DataMember(Name = "Releases_LoadByCriteriaResult")]
        public IEnumerable<Release> Result { get; set; }
    }
}
