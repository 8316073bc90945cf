/*
 * Times one named task with begin and end DateTime values in a data contract. No duration is
 * stored, and nothing here checks that EndDateTime comes after BeginDateTime.
 */
using System;
using welvoDor.Service.Entity.Common.DataObjects.Interfaces;


namespace welvoDor.Service.Entity.DataObjects
{
    [System.Runtime.Serialization.DataContract(Namespace = "http://www.alvora.com/")]
    public class PerfLog : ISoapObject
    {
        [System.Runtime.Serialization.DataMember(Name = "Task")]
        public string Task { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "BeginDateTime")]
        public DateTime BeginDateTime { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "EndDateTime")]
        public DateTime EndDateTime { get; set; }

    }
}
