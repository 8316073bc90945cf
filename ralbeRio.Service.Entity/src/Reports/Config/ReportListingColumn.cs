namespace ralbeRio.Service.Entity.Reports.Config
{
    /// <summary>
    /// Columns of the report listings. The member name is the column name the UI reads, so it
    /// matches the property of ReportResponseSingle that the column shows (Action is the column
    /// of the row buttons).
    /// </summary>
    public enum ReportListingColumn
    {
        Action,
        ReportName,
        Type,
        ProjectName,
        ReleaseName,
        DateLastRun,
        UserName
    }
}
