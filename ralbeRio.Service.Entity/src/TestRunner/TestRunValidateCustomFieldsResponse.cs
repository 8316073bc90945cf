/*
 * Reply for a custom field validation of a test run: an error count plus an array of per-item
 * failures, each a TestRunItemCustomFieldValidationResult.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.TestRunner
{
	[ApiAttribute]
	[DataContract]
	public class TestRunValidateCustomFieldsResponse : IResponseDto
	{
        /// <summary>
        /// A separate value that this type does not tie to Errors.Length.
        /// </summary>
        [DataMember(Name = "ErrorsCount")]
		public int ErrorsCount { get; set; }

		[DataMember(Name = "Errors")]
		public TestRunItemCustomFieldValidationResult[] Errors { get; set; }
    }
}
