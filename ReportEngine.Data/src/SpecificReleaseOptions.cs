using ZALNETIA.Common.Constants;

namespace ReportEngine.Data
{
    /// <summary>
    /// The pseudo release ids a report request may carry instead of one release (the choices the
    /// report's release list offers first, see ZALNETIA.Common.Constants.ReportReleases).
    /// </summary>
    public enum SpecificReleaseOptions
    {
        /// <summary>Items of every release, with no release condition.</summary>
        AllReleases = ReportReleases.AllReleases.Id,

        /// <summary>Items of the project's active releases.</summary>
        Active = ReportReleases.AllActiveReleases.Id,

        /// <summary>Items of the project's inactive releases.</summary>
        NotAssigned = ReportReleases.AllInactiveReleases.Id
    }
}
