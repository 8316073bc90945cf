/*
 * Response to a single functional spec load. It returns one FunctionalSpec under
 * FunctionalSpecs_LoadResult.
 */
namespace welvoDor.Service.Entity.DTO.Requirement
{
    using ZALNETIA.Common.Constants;
    using welvoDor.Service.Entity.DataObjects;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using welvoDor.Service.Entity.Common.DTO.Interfaces;

    [DataContract(Namespace = "http://www.testsuite.example/")]
    public class FunctionalSpecs_LoadResponse : ILoadResponse<FunctionalSpec>
    {
        /// <summary>
        /// This is null when the element is missing from the reply.
        /// </summary>
        [DataMember(Name = "FunctionalSpecs_LoadResult")]
        public FunctionalSpec Result { get; set; }
    }
}
