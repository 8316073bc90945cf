/*
 * Shapes the response to the automation list request. It narrows the generic collection base to
 * single automations, and it overrides Metadata and Results only to attach their API documentation
 * attributes.
 */
using AlmeVia.Service.Entity.Common;
using System.Collections.Generic;
using ServiceStack.ServiceHost;

namespace AlmeVia.Service.Entity.Automations
{
	public class ResponseAutomationCollection : CollectionResponseBase<ResponseAutomationSingle>
	{
		[ApiMember(Name = "Metadata", Description = "Metadata about the automation list",
			ParameterType = "body", DataType = "Metadata", IsRequired = true)]
		public override CollectionResponseMetadata Metadata { get; set; }

		[ApiMember(Name = "Results", Description = "An array of automations",
			ParameterType = "body", DataType = "List", IsRequired = true)]
		public override ResponseAutomationSingle[] Results { get; set; }
	}
}
