/*
 * Carries a partial update of an automation. Each public property reads from and writes to a
 * private dictionary keyed by an enum, so a field is recorded only when its setter runs, and the
 * matching HasValue property reports whether that happened. A handler can therefore tell an
 * omitted field from one sent as null or zero, provided the deserializer assigns only the fields
 * present in the body.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;

namespace AlmeVia.Service.Entity.Automations
{
	[Api("Automation Service")]
	[Route("/api/v2/projects/{ProjectId}/tests/{TestId}/automations/{Agent*}", "PATCH",
		Summary = "Updates the specified fields of an automation",
		Notes = "The test with the specified TestId must exist. The authenticating user must have the <i>Update</i> privilege for <i>Test Library</i>. ")]
	public class RequestAutomationPatch : RequestAutomationByAgentBase,
		IReturn<ResponseAutomationSingle>
	{
		protected enum FieldsEnum
		{
			Title,

			// ReSharper disable once InconsistentNaming
			TimeOut,
			RunMode,
			Params,
		}

		/// <summary>
		/// An absent key means the field was not sent; setting a field to null or 0 still adds its
		/// key.
		/// </summary>
		private readonly IDictionary<FieldsEnum, object> _patchList = new Dictionary<FieldsEnum, object>();

		protected IDictionary<FieldsEnum, object> Patch
		{
			get { return _patchList; }
		}

		[Description("The title of an automation. Cannot be empty")]
		public string Title
		{
			get
			{
				object o;
				return (Patch.TryGetValue(FieldsEnum.Title, out o)) ? (string)o : null;
			}
			set { Patch[FieldsEnum.Title] = value; }
		}

		/// <summary>
		/// Kept out of serialization so the flags never appear as body fields. For example, a body
		/// holding only a null Title gives Title null and TitleHasValue true, while Timeout reads 0
		/// and TimeOutHasValue stays false.
		/// </summary>
		[IgnoreDataMember]
		public bool TitleHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.Title); }
		}

		[Description("The test timeout in seconds")]
		public int Timeout
		{
			get
			{
				object o;
				return (Patch.TryGetValue(FieldsEnum.TimeOut, out o)) ? (int)o : default(int);
			}
			set { Patch[FieldsEnum.TimeOut] = value; }
		}

		[IgnoreDataMember]
		public bool TimeOutHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.TimeOut); }
		}

		[Description("Indicates whether to run test in a temporary folder or in-place(if possible)")]
		public int RunMode
		{
			get
			{
				object o;
				return (Patch.TryGetValue(FieldsEnum.RunMode, out o)) ? (int)o : default(int);
			}
			set { Patch[FieldsEnum.RunMode] = value; }
		}

		[IgnoreDataMember]
		public bool RunModeHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.RunMode); }
		}

		[Description("The test parameters")]
		public IDictionary<string, object> Params
		{
			get
			{
				object o;
				return (Patch.TryGetValue(FieldsEnum.Params, out o)) ? o as IDictionary<string, object> : null;
			}
			set { Patch[FieldsEnum.Params] = value; }
		}

		[IgnoreDataMember]
		public bool ParamsHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.Params); }
		}
	}
}
