/*
 * Empty response to a test configuration update, so a successful reply carries no data.
 */
namespace welvoDor.Service.Entity.DTO.TestConfiguration
{
    using ZALNETIA.Common.Constants;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using welvoDor.Service.Entity.Common.DTO.Interfaces;

    [DataContract(Namespace = "http://www.testsuite.example/")]
    public class TestConfigurations_UpdateResponse : IUpdateResponse
    {
    }
}
