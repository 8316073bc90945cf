namespace ZALNETIA.Common.Constants
{
    public enum ReleaseType
    {
        Release = 0,
        Iteration = 1,
        Build = 2,

        // Stored one-letter codes of Release.ReleaseType (release, iteration, build); the name is
        // what is stored and parsed, so each has its own value.
        R = 3,
        I = 4,
        B = 5,

        // Release stage names offered for the "releasetype" field; stored by name.
        ALPHA = 6,
        BETA = 7,
        RELEASE = 8,

        // Kinds of release tree nodes (folder, project, planned release); stored by name.
        Folder = 9,
        Project = 10,
        PlannedRelease = 11
    }
}
