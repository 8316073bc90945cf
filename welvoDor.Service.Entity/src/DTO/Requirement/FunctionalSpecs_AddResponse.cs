/*
 * Response to a functional spec add, returning one integer as FunctionalSpecs_AddResult.
 */
namespace welvoDor.Service.Entity.DTO.Requirement
{
    using ZALNETIA.Common.Constants;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using welvoDor.Service.Entity.Common.DTO.Interfaces;

    [DataContract(Namespace = "http://www.testsuite.example/")]
    public class FunctionalSpecs_AddResponse : IAddResponse
    {
        /// <summary>
        /// Being an int, this is 0 if the element is missing.
        /// </summary>
        [DataMember(Name = "FunctionalSpecs_AddResult")]
        public int Result { get; set; }
    }
}
