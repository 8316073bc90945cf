/*
 * Response DTO describing one custom field of a test run: its column name, display caption and
 * field type, each a string serialized under its own property name.
 */
using System;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.TestRunner.TestRun
{
    [DataContract]
    [Api]
    public class TestRunCustomFieldDefinition : IResponseDto
    {
        [DataMember(Name = "ColName")]
        public String ColName { get; set; }

        [DataMember(Name = "Caption")]
        public String Caption { get; set; }

        /// <summary>
        /// Field type is an unconstrained string here; no set of allowed values is enforced.
        /// </summary>
        [DataMember(Name = "FieldType")]
        public String FieldType { get; set; }
    }
}
