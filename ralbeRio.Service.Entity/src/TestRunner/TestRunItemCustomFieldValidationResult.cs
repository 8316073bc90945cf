/*
 * One custom field validation failure for a test run item. It names the test by ID, sequence and
 * name, carries the message, and is collected in the Errors array of
 * TestRunValidateCustomFieldsResponse.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.TestRunner
{
    [DataContract]
    public class TestRunItemCustomFieldValidationResult : IResponseDto
    {
        [DataMember(Name = "TestId")]
        public int TestId { get; set; }

        [DataMember(Name = "TestSeq")]
        public int TestSeq { get; set; }

        [DataMember(Name = "TestName")]
        public string TestName { get; set; }

        [DataMember(Name = "Message")]
        public string Message { get; set; }
    }
}
