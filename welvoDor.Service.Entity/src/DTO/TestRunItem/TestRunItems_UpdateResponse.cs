/*
 * Empty reply to the item update; it declares no data members.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.TestRunItem
{
    [DataContract(Namespace = "http://www.vendor.example/")]
    public class TestRunItems_UpdateResponse : IUpdateResponse    {
    }
}
