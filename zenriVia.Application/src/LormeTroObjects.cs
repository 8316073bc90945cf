namespace zenriVia.Application
{
	public class LormeTroObjects
	{
		// Methods
		public LormeTroObjects()
		{
		}

		/// <summary>
		/// Type names of business objects, each formed as the "lormeTro." prefix plus the class
		/// name; renaming a class there breaks the lookup by this string.
		/// </summary>
		public const string Bugs = "lormeTro.Bugs";
		public const string Releases = "lormeTro.Releases";
		public const string TestCases = "lormeTro.TestCases";
		public const string TestConfigurations = "lormeTro.TestConfigurations";
		public const string TestRunItems = "lormeTro.TestRunItems";
		public const string TestRunResults = "lormeTro.TestRunResults";
		public const string TestRuns = "lormeTro.TestRuns";
		public const string Tests = "lormeTro.Tests";
		public const string TestSteps = "lormeTro.TestSteps";
		public const string TestSetItems = "lormeTro.TestSetItems";
		public const string TestSets = "lormeTro.TestSets";
		public const string TraceabilityLinks = "lormeTro.TraceabilityLinks";
		public const string Tasks = "lormeTro.Tasks";
		public const string QuickForms = "lormeTro.QuickForms";
		/// <summary>
		/// Grids and QuickForms belong to the same prefix even though they describe forms rather
		/// than tracked entities.
		/// </summary>
		public const string Grids = "lormeTro.Grids";
		public const string FunctionalSpecs = "lormeTro.FunctionalSpecs";
	}
}
