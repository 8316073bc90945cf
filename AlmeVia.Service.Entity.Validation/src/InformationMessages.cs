/*
 * Holds shared message texts. UnknownAgent equals the literal used by the automation Agent rule.
 */
namespace AlmeVia.Service.Entity.Validation
{
    public static class InformationMessages
    {
        public const string UnknownAgent = "Unknown agent.";
        public const string InvalidTestRunItemStatus = "Unable to update the test run item status. The provided status is invalid";
    }
}
