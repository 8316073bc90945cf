/*
 * Declares the version 2 contract for listing a project's test sets over ServiceStack. A GET on
 * the project's testsets route binds into RequestTestSetAllV2, and the reply is typed as
 * ResponseTestSetCollection, which wraps ResponseTestSingle items together with collection
 * metadata.
 */
using System;
using System.Collections.Generic;
using ServiceStack.ServiceHost;

using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

using ZALNETIA.Common;
using ZALNETIA.Common.Constants;

namespace AlmeVia.Service.Entity.TestSets.V2
{
    #region Requests

    [Api("TestSet Service")]
    [Route("/api/v2/projects/{ProjectId}/testsets", "GET", Summary = "Returns a list of project's test sets", Notes = @"The authenticating user must have the <i>Read</i> privilege for the <i>Test Sets</i>.")]
    [EntityCodeSpecificRequest(EntityCode.TestPass)]
    public class RequestTestSetAllV2 : IReturn<ResponseTestSetCollection>, IRequestAll
    {
        [ApiMember(Name = "ProjectId", Description = "The ID of the project that contains test sets", ParameterType = "path", DataType = "int", IsRequired = true)]
        public Int32 ProjectId { get; set; }

        [ApiMember(Name = "Offset", Description = "The number of test sets to skip before counting the returned test sets", ParameterType = "query", DataType = "int", IsRequired = false)]
        public Int32? Offset { get; set; }

        [ApiMember(Name = "Limit", Description = "The maximum number of test sets to return", ParameterType = "query", DataType = "int", IsRequired = false)]
        public Int32? Limit { get; set; }

        [ApiMember(Name = "Filter", Description = "The filter expression to apply to the list of test sets", ParameterType = "query", DataType = "string", IsRequired = false)]
        public String Filter { get; set; }
    }
    #endregion

    #region Responses

    public class ResponseTestSetCollection : CollectionResponseBase<ResponseTestSetSingle>
    {
        [ApiMember(Name = "Metadata", Description = "Metadata about the test set list", ParameterType = "body", DataType = "Metadata", IsRequired = true)]
        public override CollectionResponseMetadata Metadata { get; set; }

        [ApiMember(Name = "Results", Description = "An array of test sets", ParameterType = "body", DataType = "List", IsRequired = true)]
        public override ResponseTestSetSingle[] Results { get; set; }
    }
    #endregion
}
