/*
 * Empty response to a functional spec update, carrying no data.
 */
namespace welvoDor.Service.Entity.DTO.Requirement
{
    using ZALNETIA.Common.Constants;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using welvoDor.Service.Entity.Common.DTO.Interfaces;

    [DataContract(Namespace = "http://www.testsuite.example/")]
    public class FunctionalSpecs_UpdateResponse : IUpdateResponse
    {
    }
}
