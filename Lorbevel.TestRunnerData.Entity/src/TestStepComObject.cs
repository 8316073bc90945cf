/*
 * Exposes to COM one step of a save-test payload, with the same fields and nullability as
 * JsonClasses.TestStepItem; only Testrunresultid reads as 0 when unset.
 */
using System.Runtime.InteropServices; //for COM visible

namespace Lorbevel.TestRunnerData.Entity
{
	[ComVisible(true)]
	public class TestStepComObject
	{
		public int? Seq { get; set; }
		public string Stepname { get; set; }
		public string Statuscode { get; set; }
		public int? Teststepid { get; set; }
		public int Testrunresultid { get; set; }
		public string Expectedresult { get; set; }
		public string Actualresult { get; set; }
		public bool? Critical { get; set; }
	}
}
