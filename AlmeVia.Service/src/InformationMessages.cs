/*
 * Holds fixed message strings for an existing attachment and for invalid release or test
 * configuration IDs.
 */
namespace AlmeVia.Service
{
    public static class InformationMessages
    {
        public const string AttachmentExists = "An attachment already exists for this automation.";

        public const string InvalidReleaseId = "Invalid ReleaseID, please try again.";

        public const string InvalidTestConfigId = "Invalid TestConfigID, please try again.";
    }
}
