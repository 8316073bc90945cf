/*
 * Exposes to COM a save-test payload with the same fields as JsonClasses.SaveTestRequest, except
 * that SaveStep replaces SaveToTestLibrary and Steps holds TestStepComObject entries.
 */
using System.Runtime.InteropServices; //for COM visible

namespace Lorbevel.TestRunnerData.Entity
{
	[ComVisible(true)]
	public class SaveTestComObject
	{
		public int? Seq { get; set; }
		public int? Runbyuserid { get; set; }
		public int? Runbyhostid { get; set; }
		public string Testname { get; set; }
		public string Statuscode { get; set; }
		public int? Testid { get; set; }
		/// <summary>
		/// Testrunitemid is the only non-nullable value, so it reads as 0 when unset.
		/// </summary>
		public int Testrunitemid { get; set; }
		public int? Runtime { get; set; }
		public System.DateTime? Datelastrun { get; set; }
		public string Lastrunby { get; set; }
		public string Lastrunstatus { get; set; }
		public bool? Critical { get; set; }
		public System.Collections.Generic.List<TestStepComObject> Steps { get; set; }
		public bool? SaveStep { get; set; }
	}
}
