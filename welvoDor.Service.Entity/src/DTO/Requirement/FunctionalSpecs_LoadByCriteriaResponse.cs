/*
 * Response to a functional spec criteria load. It returns the matches as a sequence named
 * FunctionalSpecs_LoadByCriteriaResult.
 */
namespace welvoDor.Service.Entity.DTO.Requirement
{
    using ZALNETIA.Common.Constants;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using welvoDor.Service.Entity.Common.DTO.Interfaces;
    using welvoDor.Service.Entity.DataObjects;
    using System.Collections.Generic;

    [DataContract(Namespace = "http://www.testsuite.example/")]
    public class FunctionalSpecs_LoadByCriteriaResponse : ILoadByCriteriaResponse<FunctionalSpec>
    {
        /// <summary>
        /// Typed as IEnumerable, so no concrete collection type is promised.
        /// </summary>
        [DataMember(Name = "FunctionalSpecs_LoadByCriteriaResult")]
        public IEnumerable<FunctionalSpec> Result { get; set; }
    }
}
