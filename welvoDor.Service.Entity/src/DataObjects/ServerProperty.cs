/*
 * Carries the server's local time, its UTC time and an offset in seconds as a serialized contract;
 * all three are plain settable values and none is computed here.
 */
using System;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DataObjects
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class ServerProperty
    {
        [DataMember(Name = "ServerLocalTime")]
        public DateTime ServerLocalTime { get; set; }
        [DataMember(Name = "ServerUTCTime")]
        public DateTime ServerUTCTime { get; set; }
        [DataMember(Name = "ServerOffsetInSecs")]
        public int ServerOffsetInSecs { get; set; }
    }
}
