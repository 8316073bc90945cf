/*
 * Empty reply to the result update; it declares no data members.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.TestRunResult
{
    [DataContract(Namespace = "http://www.vendor.example/")]
    public class TestRunResults_UpdateResponse : IUpdateResponse    {
    }
}
