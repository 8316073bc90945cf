namespace ReportEngine.Reports.Contracts
{
    /// <summary>
    /// A report that prints dates in the requesting user's date format.
    /// </summary>
    public interface ILorbevelReport
    {
        string DateTimeFormat { get; set; }
    }
}
