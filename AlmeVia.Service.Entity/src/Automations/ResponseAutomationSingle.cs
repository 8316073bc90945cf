/*
 * Describes one automation of a test as returned to a client: the agent that runs it, a title, a
 * timeout in seconds, a run mode and a dictionary of parameters. It is a plain data holder with
 * auto-implemented properties and no logic.
 */
using System.Collections.Generic;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using ZALNETIA.Common;

namespace AlmeVia.Service.Entity.Automations
{
	public class ResponseAutomationSingle : IResponseDto
	{
		[ApiMember(Name = "Agent", Description = "The agent (test runner) to run the test with", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string Agent
		{
			get;
			set;
		}

		[ApiMember(Name = "Title", Description = "The title of an automation", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string Title
		{
			get;
			set;
		}

        [ApiMember(Name = "Timeout", Description = "The test timeout in seconds", ParameterType = "body", DataType = "int", IsRequired = true)]
        public int Timeout
        {
            get;
            set;
        }

        /// <summary>
        /// RunMode is a bare int, and this class defines no named values for it.
        /// </summary>
        [ApiMember(Name = "RunMode", Description = "Indicates whether to run test in a temporary folder or in-place(if possible)", ParameterType = "body", DataType = "int", IsRequired = true)]
        public int RunMode { get; set; }

        /// <summary>
        /// Params maps parameter names to arbitrary objects and is null unless assigned.
        /// </summary>
        [ApiMember(Name = "Params", Description = "The test parameters", ParameterType = "body", DataType = "object", IsRequired = true)]
        public IDictionary<string, object> Params { get; set; }
	}
}
