/*
 * Response shapes for a list of test or test set parameters. Each ResponseTestParams carries a
 * name, a description and a default value, and the collection wraps an array of them together with
 * metadata. The GET and PUT params requests for both tests and test sets declare this collection
 * as their return type.
 */
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestParams
{
    [Api("TestParams Service")]
    public class ResponseTestParams : IResponseDto
    {
        [ApiMember(Name = "Name", Description = "The name of the parameter", ParameterType = "body", DataType = "string", IsRequired = false)]
		public string Name { get; set; }

        [ApiMember(Name = "Description", Description = "The description of the parameter", ParameterType = "body", DataType = "string", IsRequired = false)]
        public string Description { get; set; }

        [ApiMember(Name = "DefaultValue", Description = "The default value of the parameter", ParameterType = "body", DataType = "string", IsRequired = false)]
        public string DefaultValue { get; set; }
    }

    public class ResponseTestParamsCollection : CollectionResponseBase<ResponseTestParams>
    {
        /// <summary>
        /// Overridden only to attach ApiMember docs to the base member.
        /// </summary>
        [ApiMember(Name = "Metadata", Description = "Metadata about the parameters list", ParameterType = "body", DataType = "Metadata", IsRequired = true)]
        public override CollectionResponseMetadata Metadata { get; set; }

        [ApiMember(Name = "Results", Description = "An array of parameters", ParameterType = "body", DataType = "List", IsRequired = true)]
        public override ResponseTestParams[] Results { get; set; }
    }
}
