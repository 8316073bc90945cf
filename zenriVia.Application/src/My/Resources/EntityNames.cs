namespace zenriVia.Application.My.Resources
{
    /// <summary>
    /// Entity codes that the managers put into the business-object session as EntityCode,
    /// NotesEntityCode and FormName. Each value is the plural entity name, the same text as the
    /// suffix of the matching lormeTro type name (see LormeTroObjects) and the literal codes such
    /// as "TestCases" or "ProjectPlanTasks" that other managers write.
    /// </summary>
    public static class EntityNames
    {
        public const string Bugs = "Bugs";
        public const string Releases = "Releases";
        public const string TestConfigurations = "TestConfigurations";
        public const string TestRunItems = "TestRunItems";
        public const string TestRunResults = "TestRunResults";
        public const string TestRuns = "TestRuns";
        public const string Tests = "Tests";
        public const string TestSetItems = "TestSetItems";
        public const string TestSets = "TestSets";
        public const string TestSteps = "TestSteps";
    }
}
