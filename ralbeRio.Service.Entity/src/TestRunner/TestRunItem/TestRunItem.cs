/*
 * Holds the test run item contracts: a POST that validates one item's custom fields at
 * /projects/{ProjectId}/testrunitems/{TestRunItemId}/validate, a collection envelope for
 * TestRunItemResponse lists, and a plain result carrying a success flag and a message.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;


namespace ralbeRio.Service.Entity.TestRunner.TestRunItem 
{
    /// <summary>
    /// The entity code is written with its full namespace because this file has no using directive
    /// for ZALNETIA.Common.Constants; the request returns the same response type as the test run
    /// validation request.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/projects/{ProjectId}/testrunitems/{TestRunItemId}/validate", "POST")]
    [EntityCodeSpecificRequestAttribute(ZALNETIA.Common.Constants.EntityCode.TestRunItem)]
    public class TestRunItemValidateCustomFieldsRequest : IRequestDto, IProjectSpecificDto, IReturn<TestRunValidateCustomFieldsResponse>
    {
        [DataMember(Name = "TestRunItemId", IsRequired = true)]
        [ApiMember(Name = "TestRunItemId", Description = "The unique identifier of the test run item", IsRequired = true, ParameterType = "path")]
        public int TestRunItemId { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the test run belongs", IsRequired = true, ParameterType = "path")]
        public int ProjectId { get; set; }
    }

    [DataContract]
    [Api]
    public class ResponseTestRunItemCollection : IResponseDto
    {
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// Marked IsRequired, like Metadata, in the data contract; a handler that returns no items
        /// can still send an empty list.
        /// </summary>
        [DataMember(Name = "Results", IsRequired = true)]
        [Description("An array of test run items")]
        public List<TestRunItemResponse> Results { get; set; }        
    }

    /// <summary>
    /// Unlike the other types here it has no [Api] attribute, and its DataMember attributes give no
    /// Name, so the wire names are simply Success and Msg.
    /// </summary>
    [DataContract]
    public class SaveTestResponse : IResponseDto
    {
        /// <summary>
        /// False by default, so a response whose handler never sets it reports failure.
        /// </summary>
        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Msg { get; set; }
    }
}
